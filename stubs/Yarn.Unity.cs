// Stand-in for Yarn Spinner's Unity part (not on this machine): the scripts only name the namespace.
namespace Yarn.Unity { }

// Stand-in for TextMesh Pro's TMP_InputValidator (not on this machine): the base of a custom input
// field validator. The field hands each typed character to Validate and keeps text and pos as they come back.
namespace TMPro
{
    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}

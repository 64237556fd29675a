/*
 * Checks the game scripts by building small scenes in code and stepping simulated frames of 0.02
 * s. Each test creates objects through Add, sets the static GameController fields or PlayerPrefs
 * it depends on, then advances time with Host.Step or Host.Run. It then asserts on the active
 * scene name, the "Score" pref, the ding AudioSource or static fields. SceneManager loads only at
 * the end of a frame, so every assertion on a scene name comes at least one step after the code
 * that requests the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Scene
{
    GameController game;
    RPGTalk[] tasks;
    RPGTalk secret;
    AudioSource ding;

    /// <summary>
    /// An empty name in an assertion means the active scene name has not changed from empty.
    /// </summary>
    static string Loaded => SceneManager.GetActiveScene().name;

    // The main scene: the controller with its HUD, two task talks, the secret talk and the ding.
    void BuildMain()
    {
        game = Add<GameController>();
        game.tmpScore = game.gameObject.AddComponent<Text>();
        tasks = new[] { Add<RPGTalk>(tag: "RPGTalkTask"), Add<RPGTalk>(tag: "RPGTalkTask") };
        secret = Add<RPGTalk>(tag: "RPGSecretComp");
        ding = Add<AudioSource>(tag: "ding");
        GameController.isHome = false;
        // This Step runs Start on every component before the test acts, since Start is sent only
        // on a component's first frame.
        Host.Step();
    }

    [Fact]
    public void ChoicesDingExceptQuestionFourChoiceZeroWhichLoadsMain3()
    {
        BuildMain();
        tasks[1].MakeChoice("1", 0);
        Assert.True(ding.isPlaying);
        ding.Stop();
        secret.MakeChoice("4", 1);
        Assert.True(ding.isPlaying);
        ding.Stop();
        // Question 4 with choice 0 gives no ding; the load it requests appears only after the next
        // Step.
        secret.MakeChoice("4", 0);
        Assert.False(ding.isPlaying);
        Host.Step();
        Assert.Equal("main_3", Loaded);
    }

    [Fact]
    public void TalkStillPlayingSevenSecondsLaterMaxesScoreAndLoadsMain2()
    {
        BuildMain();
        tasks[0].isPlaying = true;
        Host.Step();
        tasks[0].isPlaying = false;
        // The first talk played for one frame only, so 8 s (400 frames) pass with no load.
        Host.Run(8);
        Assert.Equal("", Loaded);
        tasks[1].isPlaying = true;
        // 6.9 s is 345 frames with no load; 0.2 s more brings 355 frames, about 7.1 s, and main_2
        // is loaded with the score at 100.
        Host.Run(6.9f);
        Assert.Equal("", Loaded);
        Host.Run(0.2f);
        Assert.Equal("main_2", Loaded);
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void FamilyLosesOneEveryThreeMinutesAndStartsOverAtHome()
    {
        BuildMain();
        // After 365 s, family has lost one at each of two three-minute marks.
        Host.Run(365);
        Assert.Equal(98, GameController.family);
        GameController.isHome = true;
        GameController.tasksCompleted = 5;
        Host.Run(200);
        Assert.Equal(98, GameController.family);
        Assert.Equal(0, GameController.tasksCompleted);
        GameController.isHome = false;
        // Leaving home starts the count over: no loss at 179 s, a loss by 181 s, not at a mark
        // counted from the test's start.
        Host.Run(179);
        Assert.Equal(98, GameController.family);
        Host.Run(2);
        Assert.Equal(97, GameController.family);
    }

    [Fact]
    public void ScoreAbove50ComesBackTo50AndOnlyTheFirst100LoadsMain2()
    {
        BuildMain();
        // Kept so the controller survives the load of main_2 and still runs when the second 100 is
        // set.
        game.gameObject.AddComponent<DontDestroy>();
        PlayerPrefs.SetInt("Score", 70);
        // One frame brings a score of 70 down to 50.
        Host.Step();
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
        PlayerPrefs.SetInt("Score", 100);
        Host.Step();
        Assert.True(GameController.maxed && game.firstMax);
        Assert.Equal("main_2", Loaded);
        SceneManager.LoadScene("main"); // a second 100 is brought back to 50 and loads nothing over it
        Host.Step();
        Assert.Equal("main", Loaded);
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void GoHomeLoadsHomeFiveSecondsAfterItsTalkPlaysAndAddsOneToScore()
    {
        var talk = Add<RPGTalk>(tag: "RPGGoHome");
        Add<goHome>().gameObject.AddComponent<DontDestroy>(); // kept through the load: a second coroutine would add to the score again
        GameController.isHome = false;
        GameController.score = 3;
        Host.Step();
        talk.isPlaying = true;
        // 4.9 s is 245 frames with no load; 0.2 s more passes the 5 s mark, and the score becomes
        // 3 + 1 = 4.
        Host.Run(4.9f);
        Assert.Equal("", Loaded);
        Host.Run(0.2f);
        Assert.Equal("home", Loaded);
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));
        Assert.True(GameController.isHome);
    }

    [Fact]
    public void GoOutsideLoadsOutsideTwoSecondsAfterItsTalkPlays()
    {
        var talk = Add<RPGTalk>(tag: "RPGGoOutside");
        Add<goOutside>().gameObject.AddComponent<DontDestroy>();
        GameController.isHome = true;
        Host.Step();
        talk.isPlaying = true;
        // 1.9 s gives no load, 2.1 s loads outside.
        Host.Run(1.9f);
        Assert.Equal("", Loaded);
        Host.Run(0.2f);
        Assert.Equal("outside", Loaded);
        Assert.False(GameController.isHome);
        // A second load would drop every object not kept, this tree included, so the tree still
        // being found 0.1 s later shows no reload.
        Add<Collider>(tag: "tree"); // the outside scene is not loaded over again
        Host.Run(0.1f);
        Assert.NotNull(GameObject.FindGameObjectWithTag("tree"));
    }

    [Fact]
    public void GoAlternateLoadsMain2AtAScoreOfExactly100()
    {
        Add<GoAlternate>();
        PlayerPrefs.SetInt("Score", 99);
        // At 99 nothing loads; only 100 does.
        Host.Step();
        Assert.Equal("", Loaded);
        PlayerPrefs.SetInt("Score", 100);
        Host.Step();
        Assert.Equal("main_2", Loaded);
    }

    [Fact]
    public void PlayerControllerShowsTheScoreEveryFrame()
    {
        var player = Add<PlayerController>();
        player.scoreText = player.gameObject.AddComponent<Text>();
        GameController.score = 7;
        Host.Step();
        GameController.score = 8;
        // The text reads "8", not "7", so it is rewritten each frame, not set once in Start.
        Host.Step();
        Assert.Equal("8", player.scoreText.text);
    }

    [Fact]
    public void DingPlayerPlaysTheAudioOnItsObject()
    {
        var player = Add<DingPlayer>();
        AudioSource audio = player.gameObject.AddComponent<AudioSource>();
        // The Step runs DingPlayer's Start after the AudioSource is on the object.
        Host.Step();
        player.Play();
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void DontDestroyKeepsItsObjectThroughASceneLoad()
    {
        Add<DontDestroy>(tag: "kept");
        Add<Collider>(tag: "left");
        SceneManager.LoadScene("next");
        // The load takes effect at the end of this Step, removing the untagged-for-keeping object
        // only.
        Host.Step();
        Assert.NotNull(GameObject.FindGameObjectWithTag("kept"));
        Assert.Null(GameObject.FindGameObjectWithTag("left"));
    }

    [Fact]
    public void CameraYawSwingsBySinOfTimeEachFrame()
    {
        var camera = Add<scr_camera>();
        camera.rotate_amount = 10;
        Host.Step();
        Host.Step();
        // Time.time is 0.02 in the first Update and 0.04 in the second, so the yaw is 10 × (sin
        // 0.02 + sin 0.04), about 0.600 degrees, checked to 3 places.
        Assert.Equal(10 * (Mathf.Sin(Host.FrameTime) + Mathf.Sin(2 * Host.FrameTime)), camera.transform.eulerAngles.y, 3);
    }
}

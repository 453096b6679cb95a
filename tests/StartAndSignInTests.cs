/*
 * Tests for the start and sign-in flow, built on the GameTest helpers. Each test assembles only
 * the scene objects the code under test reads, drives frames with Loop.Step, Run or RunUntil, and
 * asserts on the loaded scene names, PlayerPrefs, InformationSubscriber's static fields and server
 * rows. The constructor records scene loads into a list, registers the Loading scenes and resets
 * the shared subscriber state. Dispose detaches the recorder.
 */
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 4-6, 8 and 12-14: splash, music and activity log, time spent, sign-in, log out, lock screen, keep-me-logged-in.</summary>
public class StartAndSignInTests : GameTest, System.IDisposable
{
    /// <summary>
    /// Scene names in the order Loop.SceneLoaded reports them. Tests compare it to an expected
    /// sequence, and Assert.Empty proves no scene was opened.
    /// </summary>
    readonly List<string> scenes = new List<string>();

    /// <summary>
    /// xUnit builds a new instance for every test, so this setup and Dispose run once per test.
    /// </summary>
    public StartAndSignInTests()
    {
        // Dispose removes the same method-group delegate; delegates for one target and method
        // compare equal, so the -= detaches this handler.
        Loop.SceneLoaded += scenes.Add;
        LoadingScenes();
        // These statics outlive a test. Job05 sets the id to 1002 and the home-account test sets
        // IsB2C, so both are reset here.
        InformationSubscriber.id = 0;
        InformationSubscriber.IsB2C = false;
    }

    public void Dispose()
    {
        Loop.SceneLoaded -= scenes.Add;
    }

    /// <summary>The login panel as the LogIn scene holds it, with the fields B2CLogin uses.</summary>
    static B2CLogin LoginPanel()
    {
        // The panel is built inactive so B2CLogin's fields are all set before it wakes at the
        // SetActive(true) below.
        var page = Ui("LoginPage");
        var panel = Hidden("B2CLogin", page);
        var login = panel.AddComponent<B2CLogin>();
        login.userNameField = Add<InputField>(panel, "UserName");
        login.passwordField = Add<InputField>(panel, "Password");
        // errorMsg is a GameObject; tests read both its activeSelf and its Text.
        login.errorMsg = Ui("Error", panel, typeof(Text));
        login.loading = Ui("Loading", panel);
        // The account picker starts hidden; the home-parent test expects sign-in to show it.
        login.chooseUserPage = Hidden("ChooseUser", page);
        panel.SetActive(true);
        return login;
    }

    /// <summary>
    /// Calls CheckLogInInfo directly with the fields filled, in place of a button click.
    /// </summary>
    static void SignIn(B2CLogin login, string username, string password)
    {
        login.userNameField.text = username;
        login.passwordField.text = password;
        login.CheckLogInInfo();
    }

    [Fact]
    public void Job04_SplashFadesOut_ThenEnablesLoginPageAndEventSystem()
    {
        var loginPage = new GameObject("LoginPage", typeof(LoginPage));
        var eventSystem = new GameObject("EventSystem", typeof(EventSystem));
        var splash = Ui("Splash");
        Ui("Background", splash, typeof(Image));
        var fade = Ui("Logo", splash, typeof(Image)).AddComponent<SplashScreenScript>();
        fade.fadeTime = 1f;
        fade.loginPage = loginPage;
        fade.eventSystem = eventSystem;

        // After one frame the splash has disabled the login page and switched off the event
        // system.
        Loop.Step();
        Assert.False(loginPage.GetComponent<LoginPage>().enabled);
        Assert.False(eventSystem.activeSelf);

        // A destroyed Unity object converts to false, so this waits up to 60 frames for the splash
        // to destroy itself.
        Assert.True(Loop.RunUntil(() => !splash, 60));
        Assert.True(loginPage.GetComponent<LoginPage>().enabled);
        Assert.True(eventSystem.activeSelf);
    }

    [Fact]
    public void Job05_BackgroundMusic_KeepsPlayingAcrossScenesAndLogsActivity()
    {
        InformationSubscriber.id = 1002;
        var music = new GameObject("Audio Source", typeof(AudioSource));
        // 44100 * 120 samples at 44100 Hz is a 120-second clip, so isPlaying cannot turn false
        // because the clip ran out.
        music.GetComponent<AudioSource>().clip = AudioClip.Create("Music", 44100 * 120, 1, 44100, false);
        music.AddComponent<BackGroundMusic>();
        SceneManager.LoadScene("PlanetPage");

        Loop.Run(30 * 50 + 5);

        // The music object must survive the PlanetPage load.
        Assert.True(music);
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0.2f, music.GetComponent<AudioSource>().volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound1002"));
        var log = Server.Rows("STUDENT_ACTIVITY_LOG");
        // Two activity rows for student 1002, the second being the planet page visit.
        Assert.Equal(2, log.Count);
        Assert.All(log, row => Assert.Equal(1002, GameServer.Int(row, "STUDENT_ID")));
        Assert.Equal("Planet page", GameServer.Str(log[1], "ACTIVITY_DESC"));
    }

    [Fact]
    public void Job06_TimeSpent_AddsTodaysMinutes()
    {
        PlayerPrefs.SetString("TimeSpentToday", "5");
        new GameObject("Timer", typeof(TimeSpent));

        Loop.Run(60 * 50);

        // After 60 * 50 frames the stored minutes go from "5" to "6".
        Assert.Equal("6", PlayerPrefs.GetString("TimeSpentToday"));
    }

    [Fact]
    public void Job08_SchoolStudent_HelpModeOnFirstLogin_PlanetPageAfter()
    {
        var student = Row("SUBSCRIBERS", "USERNAME", "sstudent");
        // ISFIRSTLOGIN 0 sends the student to HelpMode.
        student["ISFIRSTLOGIN"] = 0;
        // The padded, mixed-case username still signs in, and PlayerPrefs later holds "sstudent",
        // so the input is matched trimmed and lower-cased.
        SignIn(LoginPanel(), " SStudent ", "student123");

        Assert.True(Loop.RunUntil(() => ActiveScene == "HelpMode", 20));
        Assert.Equal(new[] { "Loading", "HelpMode" }, scenes);
        Assert.Equal(1002, InformationSubscriber.id);
        Assert.Equal("3A", InformationSubscriber.HOMEROOM);
        Assert.Equal(120, InformationSubscriber.CoinsCount);
        Assert.Equal("sstudent", PlayerPrefs.GetString("username"));

        student["ISFIRSTLOGIN"] = 1; // what the help mode's status update writes
        SignIn(LoginPanel(), "sstudent", "student123");
        Assert.True(Loop.RunUntil(() => ActiveScene == "PlanetPage", 20));
    }

    [Fact]
    public void Job08_SchoolParent_GoesToParentLogin()
    {
        SignIn(LoginPanel(), "sparent", "parent123");

        Assert.True(Loop.RunUntil(() => ActiveScene == "ParentLogin", 20));
        Assert.Equal(1001, InformationSubscriber.Parent.ID);
        Assert.Equal(new[] { 1002 }, InformationSubscriber.Children.Select(c => c.ID));
        Assert.False(InformationSubscriber.IsB2C);
    }

    [Fact]
    public void Job08_HomeParent_OpensAccountPickerOrResumesSignUpStep()
    {
        var login = LoginPanel();
        // A home parent with two children gets the account picker, and the login panel is hidden.
        SignIn(login, "hparent", "home123");
        Assert.True(Loop.RunUntil(() => login.chooseUserPage.activeSelf, 20));
        Assert.False(login.gameObject.activeSelf);
        Assert.True(InformationSubscriber.IsB2C);
        Assert.Equal(2, InformationSubscriber.Children.Count);

        // A parent who stopped after registering (step 1) goes back into the wizard at step 1.
        Server.Rows("SIGNUP_STEPS").RemoveAll(s => GameServer.Int(s, "StepNumber") > 1);
        login = LoginPanel();
        var wizard = Hidden("SignUp");
        var signUp = wizard.AddComponent<B2CSignUp>();
        signUp.closeButton = Add<Button>(wizard, "Close");
        signUp.steps = new[] { Ui("Step0", wizard), Ui("Step1", wizard), Ui("Step2", wizard) };
        // An empty stepImages array is enough for SetupImagesController here.
        signUp.sic = wizard.AddComponent<SetupImagesController>();
        signUp.sic.stepImages = new GameObject[0];
        login.signupForm = wizard;
        SignIn(login, "hparent", "home123");

        Assert.True(Loop.RunUntil(() => wizard.activeSelf, 20));
        // Only step index 1 is active, matching the one remaining signup step.
        Assert.Equal(new[] { false, true, false }, signUp.steps.Select(s => s.activeSelf));
        Assert.False(login.gameObject.activeSelf);
        // The wizard resumes with the parent's id set.
        Assert.Equal(2001, B2CSignUp.parentId);
    }

    [Fact]
    public void Job08_WrongPassword_ShowsInvalidMessage()
    {
        var login = LoginPanel();
        SignIn(login, "sstudent", "wrong");

        Assert.True(Loop.RunUntil(() => login.errorMsg.activeSelf, 20));
        Assert.Equal("Please enter a valid username and password", login.errorMsg.GetComponent<Text>().text);
        // A rejected password loads no scene.
        Assert.Empty(scenes);
    }

    [Fact]
    public void Job08_ServerUnreachable_ShowsTryAgainMessage()
    {
        // Nothing listens on the server's port: after a few tries the login says so instead of retrying forever.
        WhileServerUnreachable(() =>
        {
            var login = LoginPanel();
            SignIn(login, "sstudent", "student123");

            // With the server unreachable, the error appears within 20 frames instead of the
            // sign-in retrying.
            Assert.True(Loop.RunUntil(() => login.errorMsg.activeSelf, 20));
            Assert.Equal("something went wrong, please try again", login.errorMsg.GetComponent<Text>().text);
            Assert.Empty(scenes);
        });
    }

    [Fact]
    public void Job08_EmptyField_ShowsFillInMessage()
    {
        var login = LoginPanel();
        SignIn(login, "sstudent", "");

        // The empty-field check runs synchronously: the message is shown before any frame runs.
        Assert.True(login.errorMsg.activeSelf);
        Assert.Equal("Please fill in the empty field(s) to login", login.errorMsg.GetComponent<Text>().text);
        Loop.Run(5);
        Assert.Empty(scenes);
        // No credentials are stored for an attempt that never reached the server.
        Assert.False(PlayerPrefs.HasKey("username"));
    }

    [Fact]
    public void SceneLoader_OnAPhone_OpensThePhoneVariantThroughLoading()
    {
        // Phone sets a 1280x720 screen at 320 dpi, so the scene loader picks the mobile variant.
        Phone();
        SignIn(LoginPanel(), "sstudent", "student123");

        Assert.True(Loop.RunUntil(() => scenes.Count == 2, 20));
        Assert.Equal(new[] { "Loading", "PlanetPageMobile" }, scenes);
    }

    static LockScreen Lock()
    {
        // Built inactive and switched on only after its labels and field are set.
        var go = Hidden("LockScreen");
        var lockScreen = go.AddComponent<LockScreen>();
        lockScreen.passwordField = Add<InputField>(go, "Password");
        lockScreen.nameLabel = Label(go, "Name");
        lockScreen.messageLabel = Label(go, "Message");
        go.SetActive(true);
        return lockScreen;
    }

    [Fact]
    public void Job12_ChangeUser_ClearsCredentialsAndGoesBackToLogIn()
    {
        PlayerPrefs.SetString("username", "sstudent");
        PlayerPrefs.SetString("password", "student123");

        Lock().ChangeUser();

        Assert.True(Loop.RunUntil(() => ActiveScene == "LogIn", 10));
        Assert.Equal(new[] { "Loading", "LogIn" }, scenes);
        // Signing out of a school account empties both stored credentials.
        Assert.Equal("", PlayerPrefs.GetString("username"));
        Assert.Equal("", PlayerPrefs.GetString("password"));
    }

    [Fact]
    public void ChangeUser_HomeAccount_KeepsCredentialsForTheAccountPicker()
    {
        // For a home (B2C) account, ChangeUser keeps the credentials so the account picker can
        // sign in again.
        InformationSubscriber.IsB2C = true;
        PlayerPrefs.SetString("username", "hparent");
        PlayerPrefs.SetString("password", "home123");

        Lock().ChangeUser();

        Assert.True(Loop.RunUntil(() => ActiveScene == "LogIn", 10));
        Assert.Equal("hparent", PlayerPrefs.GetString("username"));
        Assert.Equal("home123", PlayerPrefs.GetString("password"));
    }

    [Fact]
    public void Job13_LockScreen_OpensOnlyWithTheStoredPassword()
    {
        PlayerPrefs.SetString("password", "student123");
        PlayerPrefs.SetString("enfirstname", "Omar");
        var lockScreen = Lock();
        // One frame lets the lock screen fill its name label from the stored first name.
        Loop.Step();
        Assert.Equal("Omar", lockScreen.nameLabel.text);

        // A near-miss password keeps the screen open with an error.
        lockScreen.passwordField.text = "student12";
        lockScreen.CheckCredentials();
        Assert.Equal("Please enter a correct password", lockScreen.messageLabel.text);
        Assert.True(lockScreen.gameObject.activeSelf);

        // Surrounding spaces are ignored. A match hides the screen and clears both the field and
        // the message.
        lockScreen.passwordField.text = " student123 ";
        lockScreen.CheckCredentials();
        Assert.False(lockScreen.gameObject.activeSelf);
        Assert.Equal("", lockScreen.passwordField.text);
        Assert.Equal("", lockScreen.messageLabel.text);
    }

    [Fact]
    public void Job14_KeepMeLoggedIn_StoresTheToggle()
    {
        var go = Hidden("KeepMeLogin");
        var check = Add<Image>(go, "Check");
        var toggle = go.AddComponent<Toggle>();
        var keep = go.AddComponent<KeepMeLogin>();
        go.SetActive(true);
        // With no stored KeepLogin value, the toggle starts off.
        Assert.False(toggle.isOn);

        toggle.isOn = true; // the user ticks it; the toggle's change event calls ReadStatusLogin
        keep.ReadStatusLogin();

        Assert.Equal(1, PlayerPrefs.GetInt("KeepLogin"));
        // Ticking also recolours the check image.
        Assert.Equal(HexColorManager.HexToColor("275973"), check.color);
        // Re-enabling the object reads KeepLogin again and restores the toggle.
        go.SetActive(false);
        go.SetActive(true);
        Assert.True(toggle.isOn);
    }
}

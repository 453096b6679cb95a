// The program's start: plays the host's (Unity's) part for the first scenes.
//   dotnet run --project Start -- <username> <password>
// Starts the server stand-in in-process on a free loopback port (unless GAME_SERVER is set) and
// sets GAME_SERVER; makes the boot scene (a GameObject with the real Authentication) and runs the
// frame loop; builds the LogIn scene (the splash and the login panel) and the Loading scene; types
// the username and password into B2CLogin's fields and presses Login once the splash is gone;
// prints every scene the app loads and its log. It ends when the app loads a scene the start
// doesn't build (or opens a login panel it doesn't build, or shows a login error), or after the
// time limit.
using System;
using System.Diagnostics;
using ServerStandIn;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

static class Program
{
    const int TimeLimitSeconds = 120;

    static B2CLogin login;
    static GameObject splash;

    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: dotnet run --project Start -- <username> <password>");
            return 2;
        }
        GameServer server = null;
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER")))
        {
            server = GameServer.Start(0);
            Environment.SetEnvironmentVariable("GAME_SERVER", server.Url);
        }
        Console.WriteLine("[start] GAME_SERVER=" + Environment.GetEnvironmentVariable("GAME_SERVER"));

        string end = null;
        Loop.SceneLoaded += name =>
        {
            Console.WriteLine("[start] scene loaded: " + name);
            if (name != "LogIn" && name != "Loading")
                end = "the app loaded " + name + ", a scene the start doesn't build";
        };
        Loop.RegisterScene("LogIn", BuildLogIn);
        Loop.RegisterScene("Loading", () => new GameObject("LoadingScreen", typeof(LoadingScreen)));

        new GameObject("Authentication", typeof(Authentication));

        bool typed = false;
        Stopwatch clock = Stopwatch.StartNew();
        Loop.RunUntil(() =>
        {
            // The user can type once the splash has faded out and destroyed itself.
            if (login && !typed && (object)splash != null && !splash)
            {
                typed = true;
                login.userNameField.text = args[0];
                login.passwordField.text = args[1];
                Console.WriteLine("[start] typed the username and password, pressed Login");
                login.CheckLogInInfo();
            }
            if (end == null && login && login.errorMsg.activeSelf)
                end = "the login panel shows: " + login.errorMsg.GetComponent<Text>().text;
            if (end == null && login && login.signupForm.activeSelf)
                end = "the login panel opened the sign-up wizard, which the start doesn't build";
            if (end == null && login && login.chooseUserPage.activeSelf)
                end = "the login panel opened the account picker, which the start doesn't build";
            return end != null || clock.Elapsed.TotalSeconds > TimeLimitSeconds;
        }, int.MaxValue);

        Console.WriteLine("[start] end: " + (end ?? "time limit of " + TimeLimitSeconds + " s reached"));
        if (server != null) server.Stop();
        return end != null ? 0 : 1;
    }

    /// <summary>
    /// The LogIn scene: the event system, and a canvas holding the login page (LoginPage, with the
    /// B2CLogin panel) and the splash (a background image and the faded logo with
    /// SplashScreenScript; the splash's parent goes when the fade ends).
    /// </summary>
    static void BuildLogIn()
    {
        GameObject eventSystem = new GameObject("EventSystem", typeof(EventSystem));
        Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;

        GameObject loginPage = Child("LoginPage", canvas, typeof(LoginPage));
        GameObject panel = Child("B2CLogin", loginPage.transform);
        panel.SetActive(false);
        login = panel.AddComponent<B2CLogin>();
        login.userNameField = Child("UserName", panel.transform, typeof(InputField)).GetComponent<InputField>();
        login.passwordField = Child("Password", panel.transform, typeof(InputField)).GetComponent<InputField>();
        login.errorMsg = Child("ErrorMessage", panel.transform, typeof(Text));
        login.loading = Child("Loading", panel.transform);
        login.loading.SetActive(false);
        login.signupForm = Child("SignUp", loginPage.transform);
        login.forgotPasswordForm = Child("ForgotPassword", loginPage.transform);
        login.chooseUserPage = Child("ChooseUser", loginPage.transform);
        login.signupForm.SetActive(false);
        login.forgotPasswordForm.SetActive(false);
        login.chooseUserPage.SetActive(false);
        panel.SetActive(true);

        splash = Child("Splash", canvas);
        Child("SplashBackground", splash.transform, typeof(Image));
        SplashScreenScript fade = Child("SplashLogo", splash.transform, typeof(Image)).AddComponent<SplashScreenScript>();
        fade.fadeTime = 2f;
        fade.loginPage = loginPage;
        fade.eventSystem = eventSystem;
    }

    static GameObject Child(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }
}

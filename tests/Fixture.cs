using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using ServerStandIn;
using UnityStandIn;
using Xunit;

// The app keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: hosts the server stand-in once on a free loopback port (GAME_SERVER points
/// the app's requests at it) and, before each test, resets the Unity world, PlayerPrefs, the
/// server's data and the app's static state the tests touch.
/// </summary>
public abstract partial class GameTest
{
    static GameServer server;

    protected static GameServer Server
    {
        get
        {
            if (server == null)
            {
                server = GameServer.Start(0);
                Environment.SetEnvironmentVariable("GAME_SERVER", server.Url);
            }
            return server;
        }
    }

    /// <summary>Runs act while GAME_SERVER points at a closed loopback port, so every request it sends fails.</summary>
    protected static void WhileServerUnreachable(Action act)
    {
        Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:1");
        try { act(); }
        finally { Environment.SetEnvironmentVariable("GAME_SERVER", Server.Url); }
    }

    protected GameTest()
    {
        Server.Reset();
        Loop.Reset();
        AppSettings.Data_Settings = new Dictionary<string, string>();
        GetAppSettings.isCalledGetAppSettings = false;
        GetAppSettingsController.isCalledGetAppSettings = false;
        QuestionsTypes.isCalledQuestionsTypes = false;
        InformationSubscriber.QuestionTypesAndScenes = new Dictionary<int, string>();
        // Statics a page sets and the next page's objects would find (the previous test's are gone).
        ReadAnswersController.instacnce = null;
        EventChangeBackground.changeSubjectToChnageBackground = null;
        Translater.changeLanguageClickedDelegate = null;
    }

    /// <summary>The first server row of a table whose field equals the value.</summary>
    protected static JsonObject Row(string table, string field, string value)
    {
        return Server.Rows(table).First(r => GameServer.Str(r, field) == value);
    }
}

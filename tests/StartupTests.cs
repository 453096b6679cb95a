using System.Linq;
using ServerStandIn;
using UnityEngine;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 1-3 and 7: settings, version gate, question types.</summary>
public class StartupTests : GameTest
{
    [Fact]
    public void Job01_Boot_LoadsSettingsThenLogIn()
    {
        new GameObject("Boot").AddComponent<Authentication>();

        Assert.True(Loop.RunUntil(() => ActiveScene == "LogIn"));
        // Every APP_SETTINGS row must end up in Data_Settings, so a dropped or merged key shows up
        // as a count mismatch.
        Assert.Equal(Server.Rows("APP_SETTINGS").Count, AppSettings.Data_Settings.Count);
        Assert.Equal("7.0", AppSettings.Data_Settings["VERSION_NUMBER_ANDROID"]);
        Assert.Equal(30, AppConstantServices.SessionTimeOut);
    }

    [Fact]
    public void Job01_ServerVersionAbove70_ForcesUpdate()
    {
        // Raising the server's version above the 7.0 that the boot test expects turns boot toward
        // ForceUpdateScene instead of LogIn, and the new value is still stored in the settings.
        Row("APP_SETTINGS", "APP_KEY", "VERSION_NUMBER_ANDROID")["KEY_VALUE"] = "7.1";

        new GameObject("Boot").AddComponent<Authentication>();

        Assert.True(Loop.RunUntil(() => ActiveScene == "ForceUpdateScene"));
        Assert.Equal("7.1", AppSettings.Data_Settings["VERSION_NUMBER_ANDROID"]);
    }

    [Fact]
    public void Job02_GetAppSettings_LoadsOncePerRun()
    {
        new GameObject("Settings").AddComponent<GetAppSettings>();
        Assert.True(Loop.RunUntil(() => GetAppSettings.isCalledGetAppSettings));
        Assert.Equal("5", AppSettings.Data_Settings["CALL_ACTIVITY"]);
        Assert.Equal(30, AppConstantServices.SessionTimeOut);

        // A later instance finds the flag set and asks the server nothing.
        Row("APP_SETTINGS", "APP_KEY", "SESSION_TIME_OUT")["KEY_VALUE"] = "99";
        new GameObject("Settings2").AddComponent<GetAppSettings>();
        // Ten frames give the second instance time to act, and SessionTimeOut staying at 30
        // instead of 99 shows that no fresh request reached the server.
        Loop.Run(10);
        Assert.Equal(30, AppConstantServices.SessionTimeOut);
    }

    [Fact]
    public void Job02_ParentApp_GetAppSettingsController_FillsSettings()
    {
        new GameObject("Settings").AddComponent<GetAppSettingsController>();

        Assert.True(Loop.RunUntil(() => GetAppSettingsController.isCalledGetAppSettings));
        Assert.Equal("1", AppSettings.Data_Settings["Math_Planet"]);
    }

    [Fact]
    public void Job03_QuestionsTypes_MapsTypeIdsToScenes()
    {
        new GameObject("Types").AddComponent<QuestionsTypes>();

        Assert.True(Loop.RunUntil(() => QuestionsTypes.isCalledQuestionsTypes));
        // Each QUESTIONS_TYPES row maps to one scene entry, keyed by its type id, so ids 1 and 2
        // read back their scene names.
        Assert.Equal(Server.Rows("QUESTIONS_TYPES").Count, InformationSubscriber.QuestionTypesAndScenes.Count);
        Assert.Equal("SpaceShooting", InformationSubscriber.QuestionTypesAndScenes[1]);
        Assert.Equal("SpaaceRunnerGame", InformationSubscriber.QuestionTypesAndScenes[2]);
    }

    [Fact]
    public void Job07_AddQuestionsTypes_InsertsRowOnServer()
    {
        int before = Server.Rows("QUESTIONS_TYPES").Count;
        // Awake runs during AddComponent, but the name fields are set before the loop steps, so
        // the component reads them when it starts.
        AddQuestions_Types add = new GameObject("Dev").AddComponent<AddQuestions_Types>();
        add.NameTemplate = "BalloonTemplate";
        add.NameType = "BalloonPop";

        // The test waits on the server's row count rather than a flag, because inserting a row is
        // the component's only visible result.
        Assert.True(Loop.RunUntil(() => Server.Rows("QUESTIONS_TYPES").Count == before + 1));
        var row = Server.Rows("QUESTIONS_TYPES").Last();
        Assert.Equal("BalloonTemplate", GameServer.Str(row, "TYPE_DESC_E"));
        Assert.Equal("BalloonPop", GameServer.Str(row, "TYPE_DESC_A"));
        Assert.Equal(before + 1, GameServer.Int(row, "ID"));
    }
}

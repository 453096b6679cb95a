using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using PlanetsPage;
using ServerStandIn;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// Jobs 25-32 (student home), 47 (assignments), 53-54 (store), 55-64 (progress pages, profile,
/// notifications) and 72-73 (help mode): each page is built with the fields its code uses, opened
/// as the scene opens it, and checked against the server stand-in's data.
/// </summary>
public class StudentHomeTests : GameTest
{
    // ---------------------------------------------------------------- building blocks

    /// <summary>The signed-in student, as the login leaves it (English UI).</summary>
    static void Student(int id, bool home)
    {
        InformationSubscriber.id = id;
        InformationSubscriber.IsB2C = home;
        // One flag sets all three: home students get no school id and no homeroom, and school
        // students get both, with homeroom 3A.
        InformationSubscriber.SCHOOL_ID = home ? 0 : 7;
        InformationSubscriber.HOMEROOM = home ? null : "3A";
        // Language 1 gives the English UI. The notifications test changes it to 0 after calling
        // this.
        InformationSubscriber.Language = 1;
        InformationSubscriber.SUBJECT_ID = 0;
        InformationSubscriber.isExpired = false;
        InformationSubscriber.isDemo = false;
        // ToAssignment is static and page flows change it, so each test resets it here. The
        // assignments test checks that it ends up false.
        MergeSceneManger.ToAssignment = false;
    }

    static UIController Hud()
    {
        // Each test gets a fresh HUD, so assertions on its coin and diamond labels see only that
        // test's changes.
        UIController hud = Add<UIController>(null, "Hud");
        hud.coinsCount = Label(hud.gameObject, "Coins");
        hud.diamondsCount = Label(hud.gameObject, "Diamonds");
        return hud;
    }

    static JsonObject StoreRow(int student, int subject, string item)
    {
        return Server.Rows("STUDENT_STORE_ITEMS").First(r => GameServer.Int(r, "STUDENT_ID") == student
            && GameServer.Int(r, "SUBJECT_ID") == subject && GameServer.Str(r, "ITEM") == item);
    }

    static List<GameObject> Objects(GameObject parent, bool active, params string[] names)
    {
        // Makes one child per name, active or hidden, in the order given. Callers index the
        // resulting lists and arrays by that order, for example lock overlays by region.
        return names.Select(n => active ? Ui(n, parent) : Hidden(n, parent)).ToList();
    }

    // ---------------------------------------------------------------- E. planet page (25-32)

    PlanetPageController PlanetPage(UIController hud)
    {
        // The page starts hidden and is activated only at the end, so the controller's startup
        // finds its popups, satellite and HUD link already assigned.
        GameObject page = Hidden("PlanetPage");
        PlanetPageController planet = page.AddComponent<PlanetPageController>();
        planet.placementPopup = Ui("Placement", page);
        planet.collectDiamondsPopup = Ui("CollectedDiamonds", page);
        CollectedDiamondsPopup popup = planet.collectDiamondsPopup.AddComponent<CollectedDiamondsPopup>();
        // The popup writes into this HUD, which is how the collect step below updates the diamond
        // label.
        popup.uiController = hud;
        popup.diamondsCounter = Label(planet.collectDiamondsPopup);
        planet.arabicSat = Add<SatelliteView>(page, "ArabicSatellite");
        planet.arabicSat.assignmentCounterText = Label(planet.arabicSat.gameObject);
        // The satellite for subject 1 is the one whose counter and click the satellite test
        // checks. Clicking it sets SUBJECT_ID to 1.
        planet.arabicSat.subjectId = 1;
        page.SetActive(true);
        return planet;
    }

    [Fact]
    public void Job25_PlanetPage_ShowsCollectedDiamondsAndPlacementPopup()
    {
        Student(1002, home: false);
        // With IsTestCompleted false, the page is expected to raise the placement popup as well as
        // the diamonds popup.
        InformationSubscriber.IsTestCompleted = false;
        InformationSubscriber.GemsCount = 4;
        UIController hud = Hud();
        PlanetPageController planet = PlanetPage(hud);

        Assert.True(Loop.RunUntil(() => planet.collectDiamondsPopup.activeSelf));
        CollectedDiamondsPopup popup = planet.collectDiamondsPopup.GetComponent<CollectedDiamondsPopup>();
        // The popup offers 3 diamonds to collect. Collect adds them to the 4 already held, which
        // gives the 7 checked below in both the static count and the HUD label.
        Assert.Equal("3", popup.diamondsCounter.text);
        Assert.True(planet.placementPopup.activeSelf);

        popup.Collect();
        Assert.Equal(7, InformationSubscriber.GemsCount);
        Assert.Equal("7", hud.diamondsCount.text);
        // Collecting also closes the diamonds popup.
        Assert.False(planet.collectDiamondsPopup.activeSelf);
    }

    SelectPlanets Planets()
    {
        // Setting both static flags first makes the settings and question-type loads count as
        // already done in this test.
        QuestionsTypes.isCalledQuestionsTypes = true;
        GetAppSettings.isCalledGetAppSettings = true;
        SelectPlanets planets = Add<SelectPlanets>(null, "Planets");
        // The expired popup starts hidden, so the test can tell whether SelectPlanetByID raised
        // it.
        planets.popup = Hidden("ExpiredPopup");
        LoadingScenes();
        return planets;
    }

    [Fact]
    public void Job26_ExpiredHomeChild_GetsExpiredPopupAndStays()
    {
        Student(2003, home: true);
        SelectPlanets planets = Planets();

        planets.SelectPlanetByID(1);

        // Student sets isExpired to false, so the true value asserted below must come from this
        // selection's subscription check for student 2003.
        Assert.True(Loop.RunUntil(() => planets.popup.activeSelf));
        // Ten more frames confirm that no scene load follows the expired check and the app stays
        // on Boot.
        Loop.Run(10);
        Assert.Equal("Boot", ActiveScene);
        Assert.True(InformationSubscriber.isExpired);
        planets.HidePopup();
        Assert.False(planets.popup.activeSelf);
    }

    [Fact]
    public void Job26_HomeChild_EntersSubjectPractice()
    {
        Student(2002, home: true);
        // Row 2001, not 2002, gets an expiry 30 days ahead, written in the yyyy-MM-dd form, and
        // the test expects that to let student 2002 in.
        Row("SUBSCRIBERS", "ID", "2001")["EXPIRY_DATE"] = DateTime.Today.AddDays(30).ToString("yyyy-MM-dd");
        // PRACTICE_MODE starts at 1, so the 0 asserted below shows that entering a subject resets
        // it.
        InformationSubscriber.PRACTICE_MODE = 1;
        SelectPlanets planets = Planets();

        planets.SelectPlanetByID(3);

        // Planet id 3 becomes SUBJECT_ID 3 before the scene moves to ManagerTemplate.
        Assert.True(Loop.RunUntil(() => ActiveScene == "ManagerTemplate"));
        Assert.Equal(3, InformationSubscriber.SUBJECT_ID);
        Assert.Equal(0, InformationSubscriber.PRACTICE_MODE);
        Assert.False(InformationSubscriber.isExpired);
    }

    [Fact]
    public void Job26_SchoolStudent_TakesHomeroomLanguageSettingThenPractice()
    {
        Student(1002, home: false);
        // IsLanguageB starts false, so the true value read afterwards must come from the language
        // setting fetched for school student 1002 during selection.
        InformationSubscriber.IsLanguageB = false;
        SelectPlanets planets = Planets();

        planets.SelectPlanetByID(2);

        Assert.True(Loop.RunUntil(() => ActiveScene == "ManagerTemplate"));
        Assert.True(InformationSubscriber.IsLanguageB);
        Assert.Equal(2, InformationSubscriber.SUBJECT_ID);
    }

    [Fact]
    public void Job27_PlacementTest_OpensThroughLoadingQuestion()
    {
        Student(1002, home: false);
        InformationSubscriber.IsTestCompleted = false;
        LoadingScenes();
        PlanetPageController planet = PlanetPage(Hud());

        // The placement test is reached through the loading flow with subject 1 and practice mode
        // 2, which the asserts below require.
        planet.LoadPlacementTestScene();

        Assert.True(Loop.RunUntil(() => ActiveScene == "PlacementTest"));
        Assert.Equal(1, InformationSubscriber.SUBJECT_ID);
        Assert.Equal(2, InformationSubscriber.PRACTICE_MODE);
    }

    [Fact]
    public void Job28_RefreshData_PollsMoonStoriesAndAssignmentsEveryTenSeconds()
    {
        Student(1002, home: false);
        GameObject page = Hidden("PlanetPage");
        RefreshData refresh = page.AddComponent<RefreshData>();
        refresh.moon = Add<MoonController>(page, "Moon");
        refresh.moon.moonImage = refresh.moon.gameObject.AddComponent<Image>();
        // Four moon sprites give indexes 0 to 3, and the moon's status picks one: status 2 shows
        // sprites[2], and status 3 later shows sprites[3].
        refresh.moon.moonSprites = Sprs("moon", 4);
        refresh.moonCounter = Add<MoonAssignmentCounter>(page, "MoonBadge");
        refresh.moonCounter.counterText = Label(refresh.moonCounter.gameObject);
        refresh.assignment = Hidden("Assignments", page).AddComponent<AssignmentController>();
        refresh.assignmentsCounter = Add<SatelliteView>(page, "Satellite");
        refresh.assignmentsCounter.assignmentCounterText = Label(refresh.assignmentsCounter.gameObject);
        page.SetActive(true);

        // The first refresh must set all three at once: the moon sprite, the moon badge count of 2
        // and the satellite count of 3.
        Assert.True(Loop.RunUntil(() => refresh.moon.moonImage.sprite == refresh.moon.moonSprites[2]
            && refresh.moonCounter.counterText.text == "2" && refresh.assignmentsCounter.assignmentCounterText.text == "3"));
        // The satellite counter shows 3 while the loaded list holds 4 entries, so the counter and
        // the list are checked separately.
        Assert.Equal(4, refresh.assignment.assignmentEntities.Count);

        Row("STUDENT_MOON", "STUDENT_ID", "1002")["MoonStatus"] = 3;
        Loop.Run(100);
        Assert.Same(refresh.moon.moonSprites[2], refresh.moon.moonImage.sprite);
        // The next poll, within 500 frames, picks up status 3.
        Assert.True(Loop.RunUntil(() => refresh.moon.moonImage.sprite == refresh.moon.moonSprites[3], 500));
    }

    RewardsPlanets Rewards()
    {
        GameObject planets = Hidden("Planets");
        RewardsPlanets rewards = planets.AddComponent<RewardsPlanets>();
        // Items start hidden and lock overlays start shown, so anything the controller flips
        // reflects the student's purchases and unlocked regions.
        rewards.ArabicItems = Objects(planets, false, "Rocket1", "Tree1");
        rewards.ArabicMathItems = Objects(planets, false, "Rocket1", "Tree1");
        rewards.MathItems = Objects(planets, false, "Rocket1");
        // The Arabic planet has three lock overlays, for regions 2 to 4. The other two planets
        // have four each.
        rewards.arabicPlanetLockedRegions = Objects(planets, true, "Lock2", "Lock3", "Lock4").ToArray();
        rewards.arabicMathPlanetLockedRegions = Objects(planets, true, "Lock1", "Lock2", "Lock3", "Lock4").ToArray();
        rewards.mathPlanetLockedRegions = Objects(planets, true, "Lock1", "Lock2", "Lock3", "Lock4").ToArray();
        planets.SetActive(true);
        return rewards;
    }

    [Fact]
    public void Job29_Rewards_ShowBoughtItemsAndUnlockedRegions()
    {
        Student(1002, home: false);
        RewardsPlanets rewards = Rewards();

        // Waiting for the second Arabic-math lock to hide shows that the purchase data has arrived
        // and been applied.
        Assert.True(Loop.RunUntil(() => !rewards.arabicMathPlanetLockedRegions[1].activeSelf));
        Assert.Equal(new[] { true, false }, rewards.ArabicItems.Select(i => i.activeSelf));
        Assert.Equal(new[] { true, false }, rewards.ArabicMathItems.Select(i => i.activeSelf));
        Assert.All(rewards.arabicPlanetLockedRegions, l => Assert.True(l.activeSelf));
        // Regions 1 and 2 of Arabic-math open and 3 and 4 stay locked. Every Arabic lock stays
        // shown, and the single Math item stays hidden.
        Assert.Equal(new[] { false, false, true, true }, rewards.arabicMathPlanetLockedRegions.Select(l => l.activeSelf));
        Assert.False(rewards.MathItems[0].activeSelf);
    }

    [Fact]
    public void Job29_InvalidToken_GoesBackToLogIn()
    {
        Student(4242, home: false);
        Rewards();

        Assert.True(Loop.RunUntil(() => ActiveScene == "LogIn"));
    }

    [Fact]
    public void Job30_FriendCell_OpensClassmatePlanetWithTheirItems()
    {
        Student(1002, home: false);
        GameObject scene = Ui("PlanetPage");
        MergeSceneManger merge = scene.AddComponent<MergeSceneManger>();
        GameObject home = Ui("Planet", scene);
        GameObject friendPage = Hidden("FriendPlanet", scene);
        FriendPlanetPageContoller friend = friendPage.AddComponent<FriendPlanetPageContoller>();
        friend.ArabicItems = Objects(friendPage, false, "Rocket1", "Tree1");
        friend.ArabicMathItems = Objects(friendPage, false, "Rocket1");
        friend.MathItems = new List<GameObject>();
        friend.arabicPlanetLockedRegions = Objects(friendPage, true, "Lock2", "Lock3", "Lock4").ToArray();
        friend.arabicMathPlanetLockedRegions = Objects(friendPage, true, "Lock1", "Lock2", "Lock3", "Lock4").ToArray();
        // The home planet comes first and the friend page second. Opening a friend is expected to
        // hide the first and show the second.
        merge.pages = new[] { home, friendPage };
        FriendProfileCell cell = Add<FriendProfileCell>(scene, "FriendCell");
        cell.Name = Label(cell.gameObject);
        cell.AvatarProfile = Img(cell.gameObject, "Avatar");
        cell.PlanetProfile = Img(cell.gameObject, "Planet");
        cell.planets = Sprs("planet", 3);
        // The cell receives the classmate id, both name forms, an avatar, and the shared friend
        // page and scene manager it opens through. With Language 1, the first name form is
        // displayed.
        cell.SetCellData(2002, "Lina", "لينا", Spr("avatar"), friend, merge);
        Assert.Equal("Lina", cell.Name.text);

        cell.OnClick();

        Assert.False(home.activeSelf);
        Assert.True(friendPage.activeSelf);
        // The friend's items load after the click, so the test waits for them instead of checking
        // at once.
        Assert.True(Loop.RunUntil(() => friend.ArabicItems[0].activeSelf));
        Assert.False(friend.ArabicItems[1].activeSelf);
        // Classmate 2002 owns the first Arabic item and region 2, so only the first Arabic lock,
        // the one for region 2, hides.
        Assert.Equal(new[] { false, true, true }, friend.arabicPlanetLockedRegions.Select(l => l.activeSelf));

        // A second classmate who owns nothing: the page closes and opens on them, all locked again.
        FriendProfileCell other = Add<FriendProfileCell>(scene, "FriendCell2");
        other.Name = Label(other.gameObject);
        other.AvatarProfile = Img(other.gameObject, "Avatar");
        other.PlanetProfile = Img(other.gameObject, "Planet");
        other.planets = Sprs("planet", 3);
        other.SetCellData(2003, "Sami", "سامي", Spr("avatar"), friend, merge);
        other.OnClick();
        // The same friend page is reused for the second classmate, so these checks show that
        // opening it resets items and locks instead of keeping the previous classmate's.
        Loop.Run(5);
        Assert.False(friend.ArabicItems[0].activeSelf);
        Assert.All(friend.arabicPlanetLockedRegions.Concat(friend.arabicMathPlanetLockedRegions), l => Assert.True(l.activeSelf));
    }

    [Fact]
    public void Job31_SatelliteCounters_CountOpenAssignments()
    {
        Student(1002, home: false);
        InformationSubscriber.IsTestCompleted = true;
        // The mission caller is activated before the planet page is built, so its counter is live
        // when FetchAssignmentData runs.
        MissionCaller missions = Hidden("Missions").AddComponent<MissionCaller>();
        missions.CounterAssignment = Label(missions.gameObject);
        missions.gameObject.SetActive(true);
        PlanetPageController planet = PlanetPage(Hud());

        planet.FetchAssignmentData();

        // Both counters fill from one fetch: the subject-1 satellite shows 1 and the mission
        // counter shows 4.
        Assert.True(Loop.RunUntil(() => planet.arabicSat.assignmentCounterText.text == "1" && missions.CounterAssignment.text == "4"));
        // Clicking the satellite for subject 1 makes it the selected subject.
        planet.arabicSat.OnClick();
        Assert.Equal(1, InformationSubscriber.SUBJECT_ID);
    }

    // ---------------------------------------------------------------- I. store (32, 53, 54)

    StoreItemsCells ItemCell(GameObject store, StoreController controller)
    {
        GameObject go = Ui("ItemCell", store);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        StoreItemsCells cell = go.AddComponent<StoreItemsCells>();
        cell.storeController = controller;
        cell.levelBackgrounds = Sprs("level", 4);
        cell.lastLevelSprite = Sprs("maxed", 4);
        cell.backgroundImage = Img(go, "Background");
        cell.mPriceText = Label(go, "Price");
        cell.mItemImage = Img(go, "Item");
        cell.coinsImage = Img(go, "CoinsIcon");
        cell.levelText = Label(go, "Level");
        cell.level3Text = Label(go, "MaxLevel");
        cell.barLevel3 = Img(go, "MaxBar");
        GameObject bar = Ui("Bar", go);
        // The bar fill starts 300 wide. The store test expects 200 for an item at level 2 of 3, so
        // the width scales by the level fraction: 300 × 2/3 = 200.
        cell.barRT = (RectTransform)Img(bar, "Fill").transform;
        cell.barRT.sizeDelta = new Vector2(300, 20);
        return cell;
    }

    StoreController ItemStore(UIController hud)
    {
        GameObject store = Hidden("ItemStore");
        StoreController controller = store.AddComponent<StoreController>();
        controller.uiController = hud;
        // Icons are ordered as three rocket levels, then three tree levels. A rocket offered at
        // level 2 therefore shows the Rocket2 sprite.
        controller.itemIcons = new[] { "Rocket1", "Rocket2", "Rocket3", "Tree1", "Tree2", "Tree3" }.Select(Spr).ToArray();
        // There are two cells, index 0 for rockets and index 1 for trees, and the tests index them
        // that way.
        controller.itemCells = new[] { ItemCell(store, controller), ItemCell(store, controller) };
        GameObject confirm = Hidden("BuyConfirmation", store);
        BuyStoreConfirmation buy = confirm.AddComponent<BuyStoreConfirmation>();
        buy.ItemImage = Img(confirm);
        buy.ItemNumber = Label(confirm, "Level");
        buy.ItemPrice = Label(confirm, "Price");
        buy.button = Add<Button>(confirm, "Buy");
        buy.Congralations = Hidden("Congratulations", store);
        controller.buyConfirmation = buy;
        GameObject poor = Hidden("InsufficientFunds", store);
        InsufficientFundsPopup funds = poor.AddComponent<InsufficientFundsPopup>();
        funds.storeController = controller;
        funds.itemImage = Img(poor, "Item");
        funds.PlanetImage = Img(poor, "Planet");
        funds.PlanetSprite = Sprs("planet", 3).ToList();
        // Both popups keep a link back to this controller, and the insufficient-funds popup closes
        // through it.
        controller.insufficientFundsPopup = funds;
        store.SetActive(true);
        return controller;
    }

    static void StoreOf(int student, bool home)
    {
        Student(student, home);
        InformationSubscriber.SelectedStore = 1;
        InformationSubscriber.SelectedRegion = 1;
        InformationSubscriber.SUBJECT_ID = 1;
    }

    [Fact]
    public void Job32_GoToStore_OpensStoreWithNextItemLevels()
    {
        StoreOf(2002, home: true);
        StoreController store = null;
        // The Store scene's builder runs only when the planet page loads that scene, so store
        // stays null until then and the wait checks for null first.
        Loop.RegisterScene("Store", () => store = ItemStore(Hud()));
        PlanetPageController planet = PlanetPage(Hud());

        planet.GoToStore();

        Assert.True(Loop.RunUntil(() => store != null && store.itemCells[1].levelText.text == "1 / 3"));
        Assert.Equal("Store", ActiveScene);
        StoreItemsCells rocket = store.itemCells[0];
        // Student 2002 already owns Rocket1, so the rocket cell offers level 2 of 3 for 20 coins,
        // while the tree cell starts at level 1 for 15.
        Assert.Equal("2 / 3", rocket.levelText.text);
        Assert.Equal("20", rocket.mPriceText.text);
        Assert.Equal("Rocket2", rocket.mItemImage.sprite.name);
        Assert.Equal(200, rocket.barRT.sizeDelta.x, 3);
        Assert.Equal("15", store.itemCells[1].mPriceText.text);
    }

    [Fact]
    public void Job54_ItemStore_BuysNextLevelsWithCoinsUntilMaxed()
    {
        StoreOf(2002, home: true);
        // 60 coins buys the rocket's level 2 for 20, leaving 40, and then level 3 for 30 more,
        // leaving the 10 checked at the end.
        InformationSubscriber.CoinsCount = 60;
        UIController hud = Hud();
        StoreController store = ItemStore(hud);
        StoreItemsCells rocket = store.itemCells[0];
        Assert.True(Loop.RunUntil(() => rocket.levelText.text == "2 / 3"));

        rocket.OnClick();
        Assert.True(store.buyConfirmation.gameObject.activeSelf);
        Assert.Equal("20", store.buyConfirmation.ItemPrice.text);
        // Confirming sends the purchase. The server row, the static coin count, the HUD label and
        // the congratulations panel are all checked once the cell shows level 3.
        store.buyConfirmation.Confirmed();

        Assert.True(Loop.RunUntil(() => rocket.levelText.text == "3 / 3"));
        Assert.Equal(1, GameServer.Int(StoreRow(2002, 1, "Rocket2"), "ITEM_STATUS"));
        Assert.Equal(40, InformationSubscriber.CoinsCount);
        Assert.Equal("40", hud.coinsCount.text);
        Assert.True(store.buyConfirmation.Congralations.activeSelf);
        Assert.False(store.buyConfirmation.gameObject.activeSelf);

        rocket.OnClick();
        // The button stays usable for the second purchase because 40 coins covers the next price
        // of 30.
        Assert.True(store.buyConfirmation.button.interactable);
        store.buyConfirmation.Confirmed();
        // After level 3 of 3 is bought, the max-level label shows, the price text clears and the
        // cell's button is disabled, so nothing more can be bought for this item.
        Assert.True(Loop.RunUntil(() => rocket.level3Text.gameObject.activeSelf));
        Assert.Equal(10, InformationSubscriber.CoinsCount);
        Assert.Equal(string.Empty, rocket.mPriceText.text);
        Assert.False(rocket.GetComponent<Button>().enabled);
        // Tree1 staying at 0 shows that both purchases touched only the rocket's rows.
        Assert.Equal(0, GameServer.Int(StoreRow(2002, 1, "Tree1"), "ITEM_STATUS"));
    }

    [Fact]
    public void Job54_PriceAboveCoins_ShowsInsufficientFundsAndBuysNothing()
    {
        StoreOf(2002, home: true);
        // 10 coins is below Tree1's price of 15, so a click must open the insufficient-funds popup
        // instead of the confirmation and change nothing.
        InformationSubscriber.CoinsCount = 10;
        StoreController store = ItemStore(Hud());
        StoreItemsCells tree = store.itemCells[1];
        Assert.True(Loop.RunUntil(() => tree.mPriceText.text == "15"));

        tree.OnClick();
        Loop.Run(5);

        Assert.True(store.insufficientFundsPopup.gameObject.activeSelf);
        // The popup shows the icon of the item that could not be bought.
        Assert.Equal("Tree1", store.insufficientFundsPopup.itemImage.sprite.name);
        Assert.False(store.buyConfirmation.gameObject.activeSelf);
        Assert.Equal(10, InformationSubscriber.CoinsCount);
        Assert.Equal(0, GameServer.Int(StoreRow(2002, 1, "Tree1"), "ITEM_STATUS"));
        store.insufficientFundsPopup.OnClickCloseButton();
        Assert.False(store.insufficientFundsPopup.gameObject.activeSelf);
    }

    RegionStoreController RegionStore(UIController hud)
    {
        GameObject store = Hidden("RegionStore");
        RegionStoreController controller = store.AddComponent<RegionStoreController>();
        controller.uiController = hud;
        // Each opened button is paired by index with a locked button. Both start in the states the
        // controller then corrects from the server.
        controller.openedRegionButtons = Objects(store, false, "Open1", "Open2", "Open3", "Open4").ToArray();
        controller.lockedRegionButtons = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject locked = Ui("Locked" + (i + 1), store);
            RegionImageSetter setter = locked.AddComponent<RegionImageSetter>();
            setter.image = Img(locked, "Region");
            setter.regionImages = Sprs("region", 3);
            setter.regionTextColor = Label(locked, "Name");
            RegionCellController cell = locked.AddComponent<RegionCellController>();
            cell.mPriceText = Label(locked, "Price");
            // mIndex numbers the regions from 1 to 4, one more than the array index, and this is
            // how the cell reaches the price and purchase for its region.
            cell.mIndex = i + 1;
            cell.regionStoreController = controller;
            cell.opendedRegionButton = controller.openedRegionButtons[i];
            controller.lockedRegionButtons[i] = locked;
        }
        // The buying, success and not-enough popups are asset prefabs. Tests find the copies the
        // store creates among the store's children, not the prefabs themselves.
        GameObject popup = Asset("BuyRegion");
        RegionBuyingPopUp buy = popup.AddComponent<RegionBuyingPopUp>();
        buy.ItemImage = Img(popup, "Region");
        buy.ItemPrice = Label(popup, "Price");
        buy.button = Add<Button>(popup, "Buy");
        buy.successPurchasePopup = Asset("RegionBought");
        buy.successPurchasePopup.AddComponent<RegionSuccessPurchasePopup>().regionImage = Img(buy.successPurchasePopup, "Region");
        controller.buyingPopUp = popup;
        controller.notEnoughDiamondPopup = Asset("NotEnoughDiamonds");
        store.SetActive(true);
        return controller;
    }

    [Fact]
    public void Job53_RegionStore_BuysLockedRegionWithDiamonds()
    {
        StoreOf(2002, home: true);
        InformationSubscriber.GemsCount = 12;
        RegionStoreController store = RegionStore(Hud());

        // Regions 1 and 2 are already open for student 2002, and region 3's locked cell shows its
        // price of 10.
        Assert.True(Loop.RunUntil(() => store.openedRegionButtons[1].activeSelf));
        Assert.Equal(new[] { true, true, false, false }, store.openedRegionButtons.Select(o => o.activeSelf));
        Assert.Equal("10", store.lockedRegionButtons[2].GetComponent<RegionCellController>().mPriceText.text);

        // CheckBuying on region 3 with 12 diamonds, enough for the price of 10, creates the buying
        // popup under the store.
        store.lockedRegionButtons[2].GetComponent<RegionCellController>().CheckBuying();
        RegionBuyingPopUp popup = store.GetComponentInChildren<RegionBuyingPopUp>();
        Assert.Equal("10", popup.ItemPrice.text);
        popup.Confirmed();

        Assert.True(Loop.RunUntil(() => store.openedRegionButtons[2].activeSelf));
        Assert.False(store.lockedRegionButtons[2].activeSelf);
        // 12 diamonds minus the price of 10 leaves 2. The region row R03 becomes status 1 on the
        // server.
        Assert.Equal(2, InformationSubscriber.GemsCount);
        Assert.Equal(1, GameServer.Int(StoreRow(2002, 1, "R03"), "ITEM_STATUS"));
        Assert.NotNull(store.GetComponentInChildren<RegionSuccessPurchasePopup>());
        // After confirming, the buying popup is gone and the success popup has taken its place.
        Assert.Null(store.GetComponentInChildren<RegionBuyingPopUp>());
    }

    [Fact]
    public void Job53_NotEnoughDiamonds_RefusesRegion()
    {
        StoreOf(2002, home: true);
        // 3 diamonds is below region 3's price of 10, so only the not-enough popup should appear
        // and nothing is bought.
        InformationSubscriber.GemsCount = 3;
        RegionStoreController store = RegionStore(Hud());
        Assert.True(Loop.RunUntil(() => store.openedRegionButtons[1].activeSelf));

        store.lockedRegionButtons[2].GetComponent<RegionCellController>().CheckBuying();
        Loop.Run(5);

        Assert.Null(store.GetComponentInChildren<RegionBuyingPopUp>());
        // The popup is an instantiated copy, and Unity suffixes copy names, so the test matches
        // only the start of the name.
        Assert.Contains(store.transform.Cast<Transform>(), t => t.name.StartsWith("NotEnoughDiamonds"));
        Assert.Equal(3, InformationSubscriber.GemsCount);
        Assert.Equal(0, GameServer.Int(StoreRow(2002, 1, "R03"), "ITEM_STATUS"));
    }

    // ---------------------------------------------------------------- G. assignments (47)

    AssignmentController Assignments()
    {
        LoadSettings();
        GameObject page = Hidden("Assignments");
        AssignmentController controller = page.AddComponent<AssignmentController>();
        controller.listGameObject = Ui("List", page).transform;
        GameObject cell = Asset("AssignmentCell");
        GoToAssignmentCell go = cell.AddComponent<GoToAssignmentCell>();
        go.remainingDays = Label(cell, "Days");
        go.numberOfQuestions = Label(cell, "Questions");
        go.assignmentTitle = Label(cell, "Title");
        controller.assignmentCellPrefab = cell;
        // Assignments and worksheets share one cell prefab, so each cell's assignmentMode is what
        // tells them apart in the asserts.
        controller.workSheetCellPrefab = cell;
        controller.noDataPopup = Hidden("NoData", page);
        controller.loadingPopup = Hidden("Loading", page);
        controller.titles = new[] { Label(page, "Arabic"), Label(page, "ArabicMath"), Label(page, "Math") };
        // There is one outlined tab image per title, in the same order: Arabic, Arabic-math, Math.
        controller.buttons = controller.titles.Select(t => { Image i = Img(page, "Tab"); i.gameObject.AddComponent<Outline>(); return i; }).ToArray();
        controller.arabicButton = Add<Button>(page, "ArabicButton");
        controller.arabicMathButton = Add<Button>(page, "ArabicMathButton");
        controller.mathButton = Add<Button>(page, "MathButton");
        foreach (Button b in new[] { controller.arabicButton, controller.arabicMathButton, controller.mathButton })
            b.image = b.gameObject.AddComponent<Image>();
        page.SetActive(true);
        return controller;
    }

    [Fact]
    public void Job47_AssignmentsList_BySubject_OpensOne()
    {
        Student(1002, home: false);
        // Subject 3 narrows the list to its two assignments, ids 502 and 504.
        InformationSubscriber.SUBJECT_ID = 3;
        LoadingScenes();
        AssignmentController controller = Assignments();

        GameObject list = controller.listGameObject.gameObject;
        Assert.True(Loop.RunUntil(() => list.transform.childCount == 2));
        GoToAssignmentCell[] cells = Children<GoToAssignmentCell>(list);
        Assert.Equal(new[] { 502, 504 }, cells.Select(c => c.assignmentData.id));
        Assert.Equal("4", cells[0].numberOfQuestions.text);
        Assert.True(controller.mathButton.enabled);

        // Opening an assignment copies its id, practice mode 1 and question count 4 into shared
        // state before ManagerTemplate loads.
        cells[0].OnClicked();

        Assert.True(Loop.RunUntil(() => ActiveScene == "ManagerTemplate"));
        Assert.Equal(502, InformationSubscriber.AssignmentId);
        Assert.Equal(1, InformationSubscriber.PRACTICE_MODE);
        Assert.Equal(4, InformationSubscriber.TOTAL_ASSIGNMENT_QUESTIONS);
        Assert.Equal("4", ASSIGNMENT_DATA.QUESTIONS_COUNT);
    }

    [Fact]
    public void Job47_WorksheetsFollowAssignments_AndResultPageReturnsToThem()
    {
        Student(1002, home: false);
        InformationSubscriber.SUBJECT_ID = 1;
        AssignmentController controller = Assignments();
        GameObject list = controller.listGameObject.gameObject;
        Assert.True(Loop.RunUntil(() => list.transform.childCount == 2));
        // For subject 1, the assignment (mode 1) is listed before the worksheet (mode -1), and the
        // worksheet's days label reads Finished.
        Assert.Equal(new[] { 1, -1 }, Children<GoToAssignmentCell>(list).Select(c => c.assignmentData.assignmentMode));
        Assert.Equal("Finished", Children<GoToAssignmentCell>(list)[1].remainingDays.text);

        // The assignment's result page sends the student back to PlanetPage's assignments page.
        LoadingScenes();
        GameObject assignmentsPage = null;
        // The PlanetPage builder sets an assignments page as the scene manager's target, so the
        // test can see the result page's return open it.
        Loop.RegisterScene("PlanetPage", () =>
        {
            MergeSceneManger merge = Ui("PlanetPage").AddComponent<MergeSceneManger>();
            assignmentsPage = Hidden("AssignmentsPage");
            merge.assignmentsPage = assignmentsPage;
            merge.pages = new[] { Ui("Planet"), assignmentsPage };
        });
        Hidden("Result").AddComponent<AssignmentPopPupManager>().LoadScenes("Assignments");

        Assert.True(Loop.RunUntil(() => assignmentsPage != null && assignmentsPage.activeSelf));
        Assert.Equal("PlanetPage", ActiveScene);
        // ToAssignment is found cleared once the assignments page is showing.
        Assert.False(MergeSceneManger.ToAssignment);
    }

    // ---------------------------------------------------------------- J. progress pages (55-64)

    static AchievementSprite AchievementIcon(string icon, int level)
    {
        // The sprite entry carries the icon key in both name fields and a level, so the pages can
        // match it against server rows by key.
        return new AchievementSprite { name = icon, achievementIconName = icon, achievementSprite = Spr(icon), Level = level };
    }

    /// <summary>The achievements page, shown.</summary>
    static AchievementController Achievements()
    {
        GameObject page = Hidden("Achievements");
        AchievementController controller = page.AddComponent<AchievementController>();
        controller.listGameObject = Ui("List", page);
        // Practice is listed first here but shown second on the page, so the icon check in the
        // test confirms sprites are matched by key, not by position.
        controller.sprites = new List<AchievementSprite> { AchievementIcon("Star_Practice", 2), AchievementIcon("Star_Reading", 1) };
        controller.cellPrefab = StarCell();
        page.SetActive(true);
        return controller;
    }

    [Fact]
    public void Job55_Achievements_ListStarsWithProgressAndLevel()
    {
        Student(1002, home: false);
        AchievementController controller = Achievements();

        Assert.True(Loop.RunUntil(() => controller.listGameObject.transform.childCount == 2));
        AchievmentCell[] cells = Children<AchievmentCell>(controller.listGameObject);
        // Rows are shown Reading first, then Practice, which is the reverse of the sprite list.
        Assert.Equal(new[] { "Reading star", "Practice star" }, cells.Select(c => c.starName.text));
        AchievmentCell practice = cells[1];
        Assert.Equal("Answer 50 questions", practice.starDescription.text);
        Assert.Same(controller.sprites[0].achievementSprite, practice.icon.sprite);
        Assert.Equal(0.6f, practice.progressBar.fillAmount, 3);
        // Three star slots, with the first two using the on sprite.
        Assert.Equal(new[] { "on", "on", "off" }, practice.stars.Select(s => s.sprite.name));
    }

    [Fact]
    public void Job55_NoStarsYet_ShowsNone_UntilShownAgain()
    {
        Student(2002, home: true);
        AchievementController controller = Achievements();
        Loop.Run(20);
        Assert.Equal(0, controller.listGameObject.transform.childCount);

        JsonObject star = Row("STUDENT_STARS", "ICON", "Star_Practice").DeepClone().AsObject();
        star["STUDENT_ID"] = 2002;
        // A star inserted for 2002 after the page loaded does not appear while the page stays
        // open, so the list is read when shown, not polled.
        Server.Insert("STUDENT_STARS", star);
        Loop.Run(20);
        Assert.Equal(0, controller.listGameObject.transform.childCount);

        // Hiding and showing the page again reloads the list, and the new star then appears.
        controller.gameObject.SetActive(false);
        controller.gameObject.SetActive(true);
        Assert.True(Loop.RunUntil(() => controller.listGameObject.transform.childCount == 1));
    }

    [Fact]
    public void Job56_AchievementPopup_ShowsUnlockedStar()
    {
        Student(1002, home: false);
        GameObject canvas = Ui("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject popup = Ui("Popup", Ui("Holder", canvas));
        AchievementManager manager = popup.AddComponent<AchievementManager>();
        // NameCharacter picks which star the popup shows. Its name, description and stars are then
        // filled for student 1002.
        manager.NameCharacter = "Star_Practice";
        manager.Achievement_Name = Label(popup, "Name");
        manager.Achievement_description = Label(popup, "Description");
        manager.starImage = Img(popup, "Star");
        manager.staron = Spr("on");
        manager.staroff = Spr("off");
        manager.stars = new[] { Img(popup, "S1"), Img(popup, "S2"), Img(popup, "S3") };
        manager.achievementSprites = new List<AchievementSprite> { AchievementIcon("Star_Reading", 1), AchievementIcon("Star_Practice", 2) };
        manager.levelsAccomplished = Ui("AllLevels", popup);

        Assert.True(Loop.RunUntil(() => manager.Achievement_Name.text == "Practice star"));
        Assert.Equal("Answer 50 practice questions", manager.Achievement_description.text);
        Assert.Equal(new[] { "on", "on", "off" }, manager.stars.Select(s => s.sprite.name));
        // The star image comes from the matching entry at index 1, not from the first entry in the
        // list.
        Assert.Same(manager.achievementSprites[1].achievementSprite, manager.starImage.sprite);
        // The all-levels object starts active and is hidden for this star.
        Assert.False(manager.levelsAccomplished.activeSelf);
    }

    static GameObject DashCell(string name)
    {
        GameObject prefab = Asset(name);
        DashboardCell cell = prefab.AddComponent<DashboardCell>();
        cell.dateInfo = Label(prefab, "Date");
        cell.image = Img(prefab, "Icon");
        // A placeholder sprite lets the Updates check see that the cell replaced it with a store
        // item icon.
        cell.image.sprite = Spr("blank");
        return prefab;
    }

    [Fact]
    public void Job57_Dashboard_TabsShowLogNewestFirst()
    {
        Student(1002, home: false);
        GameObject page = Hidden("Dashboard");
        DashBoardController board = page.AddComponent<DashBoardController>();
        board.listGameObject = Ui("List", page);
        board.practiceCellPrefab = DashCell("PracticeCell");
        board.updateCellPrefab = DashCell("UpdateCell");
        board.assignmentCellPrefab = DashCell("AssignmentCell");
        board.currentCellGameObjects = new List<GameObject>();
        board.buttons = new[] { "Assignment", "Practice", "Updates" }.Select(n =>
        {
            Image tab = Img(page, n);
            tab.gameObject.AddComponent<Outline>();
            Label(tab.gameObject);
            return tab;
        }).ToArray();
        board.storeItems = new[] { Spr("Rocket1") };
        board.noDataPopup = Hidden("NoData", page);
        // Loading starts shown, and the first wait needs it hidden, which marks the first load as
        // finished.
        board.loadingPopup = Ui("Loading", page);
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => board.listGameObject.transform.childCount == 1 && !board.loadingPopup.activeSelf));
        // The Assignment tab opens first with one entry. Its outline is off, which is how the
        // selected tab is marked.
        Assert.False(board.buttons[0].GetComponent<Outline>().enabled);

        board.SetTab("Practice");
        // Unity destroys the old cells at the end of the frame, so one Step lets them disappear
        // before the new list is read.
        Loop.Step();
        // Practice entries are listed newest first.
        Assert.Equal(new[] { "06/03/2024", "04/03/2024" }, Children<DashboardCell>(board.listGameObject).Select(c => c.dateInfo.text));
        Assert.False(board.buttons[1].GetComponent<Outline>().enabled);

        board.SetTab("Updates");
        Loop.Step();
        DashboardCell update = Children<DashboardCell>(board.listGameObject).Single();
        Assert.Equal("Rocket1", update.image.sprite.name);
        // An update entry shows the item sprite that matches its item and the item name in its
        // date label.
        Assert.Equal("Rocket", update.dateInfo.text);
    }

    [Fact]
    public void Job58_PracticeStatistics_TodayAndOverall()
    {
        Student(1002, home: false);
        JsonObject today = GameServer.NewRow();
        today["STUDENT_ID"] = "1002";
        today["LOG_TYPE"] = "Practice";
        // The log date is the current time, in the invariant dd/MM/yyyy HH:mm:ss form, so this row
        // counts as today.
        today["LOG_DATE"] = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        today["CORRECT_ANSWERS"] = "3";
        today["COINS"] = "15";
        today["STD_TIME"] = "0:04:00";
        // 4 questions with 3 correct gives the 1 wrong shown on the Today tab.
        today["QUESTIONS_COUNT"] = 4;
        Server.Insert("STUDENT_LOGS", today);
        GameObject page = Hidden("PracticeStatistics");
        StatisticsPracticeController stats = page.AddComponent<StatisticsPracticeController>();
        stats.coins = Label(page, "Coins");
        stats.correct = Label(page, "Correct");
        stats.wrong = Label(page, "Wrong");
        stats.time = Label(page, "Time");
        stats.buttonTexts = new[] { Label(page, "Today"), Label(page, "Overall") };
        stats.buttonImages = new[] { Img(page, "TodayTab"), Img(page, "OverallTab") };
        foreach (Image tab in stats.buttonImages) tab.gameObject.AddComponent<Outline>();
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => stats.coins.text == "15"));
        Assert.Equal(new[] { "3", "1", "0:04:00" }, new[] { stats.correct.text, stats.wrong.text, stats.time.text });

        stats.SetValuesWithTab("overall");
        // Overall adds this row to student 1002's existing logs, giving 75 coins, 15 correct, 4
        // wrong and a total time of 0:22:30.
        Assert.Equal(new[] { "75", "15", "4", "0:22:30" }, new[] { stats.coins.text, stats.correct.text, stats.wrong.text, stats.time.text });
        // Selecting Overall turns the Today tab's outline on, matching the rule that only the
        // selected tab has its outline off.
        Assert.True(stats.buttonImages[0].GetComponent<Outline>().enabled);
    }

    [Fact]
    public void Job59_AssignmentStatistics_NewestFirst()
    {
        Student(1002, home: false);
        GameObject page = Hidden("AssignmentStatistics");
        StatisticsAssignmentController stats = page.AddComponent<StatisticsAssignmentController>();
        stats.listGameObject = Ui("List", page);
        stats.noDataGameObject = Hidden("NoData", page);
        stats.loadingPopup = Ui("Loading", page);
        GameObject prefab = Asset("Cell");
        StatisticsAssignmentCell cell = prefab.AddComponent<StatisticsAssignmentCell>();
        cell.image = Img(prefab);
        cell.sprites = Sprs("subject", 3);
        cell.gemsCount = Label(prefab, "Gems");
        cell.coinsCount = Label(prefab, "Coins");
        cell.rightAnswerCount = Label(prefab, "Right");
        cell.time = Label(prefab, "Time");
        cell.date = Label(prefab, "Date");
        cell.assignmentTitle = Label(prefab, "Title");
        stats.cellPrefab = prefab;
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => !stats.loadingPopup.activeSelf));
        StatisticsAssignmentCell[] cells = Children<StatisticsAssignmentCell>(stats.listGameObject);
        // Assignment logs are listed newest first, with coins shown with a leading plus sign.
        Assert.Equal(new[] { "08/03/2024", "20/02/2024" }, cells.Select(c => c.date.text));
        Assert.Equal("+25", cells[0].coinsCount.text);
        // The second row's subject selects the subject2 sprite from the three subject sprites.
        Assert.Equal("subject2", cells[1].image.sprite.name);
        Assert.False(stats.noDataGameObject.activeSelf);
    }

    [Fact]
    public void Job60_LeveledReadingStatistics_StoriesWithCovers()
    {
        Student(1002, home: false);
        GameObject page = Hidden("ReadingStatistics");
        StatisticsLeveledReadingController stats = page.AddComponent<StatisticsLeveledReadingController>();
        stats.listGameObject = Ui("List", page);
        stats.noDataGameObject = Hidden("NoData", page);
        stats.loadingPopup = Ui("Loading", page);
        stats.cover = Ui("Covers", page);
        BookIdsAndCovers covers = stats.cover.AddComponent<BookIdsAndCovers>();
        // Story ids and covers pair by index: 31 with the first cover and 32 with the second.
        covers.storyIds = new[] { 31, 32 };
        covers.covers = new[] { Spr("boat"), Spr("market") };
        GameObject prefab = Asset("Cell");
        StatisticsLeveledReadingCell cell = prefab.AddComponent<StatisticsLeveledReadingCell>();
        cell.image = Img(prefab);
        cell.coinsCount = Label(prefab, "Coins");
        cell.rightAnswerCount = Label(prefab, "Right");
        cell.time = Label(prefab, "Time");
        cell.date = Label(prefab, "Date");
        cell.bookTitle = Label(prefab, "Title");
        cell.assignmentImage = Hidden("Assignment", prefab);
        stats.cellPrefab = prefab;
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => !stats.loadingPopup.activeSelf));
        StatisticsLeveledReadingCell[] cells = Children<StatisticsLeveledReadingCell>(stats.listGameObject);
        Assert.Equal(new[] { "boat", "market" }, cells.Select(c => c.image.sprite.name));
        // The assignment marker starts hidden on the prefab and is shown only on the first row.
        Assert.Equal(new[] { true, false }, cells.Select(c => c.assignmentImage.activeSelf));
        // Right answers also carry a leading plus sign.
        Assert.Equal("+3", cells[0].rightAnswerCount.text);
    }

    [Fact]
    public void Job61_GameScores_HighScoreFirstAndSaved()
    {
        Student(1002, home: false);
        GameObject page = Hidden("GameScores");
        StatisticsGameSpaceController stats = page.AddComponent<StatisticsGameSpaceController>();
        // gameName selects which game's scores the page loads.
        stats.gameName = "SpaceShooting";
        stats.listGameObject = Ui("List", page);
        stats.noDataGameObject = Hidden("NoData", page);
        stats.loadingPopup = Ui("Loading", page);
        GameObject prefab = Asset("ScoreCell");
        prefab.AddComponent<Image>();
        StatisticGameScoreCell cell = prefab.AddComponent<StatisticGameScoreCell>();
        cell.coinsTxt = Label(prefab, "Coins");
        cell.distanceTxt = Label(prefab, "Distance");
        cell.timeTxt = Label(prefab, "Time");
        cell.dateTxt = Label(prefab, "Date");
        cell.highScoreTxt = Label(prefab, "Score");
        cell.labelDistance = Label(prefab, "DistanceLabel");
        cell.StarHighScore = Img(prefab, "Star");
        // The star starts hidden, so only the high-score row turning it on shows which row was
        // picked.
        cell.StarHighScore.gameObject.SetActive(false);
        cell.CalenderImage = Img(prefab, "Calendar");
        stats.cellPrefab = prefab;
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => stats.listGameObject.transform.childCount == 2));
        StatisticGameScoreCell[] cells = Children<StatisticGameScoreCell>(stats.listGameObject);
        // The highest score, 520, comes first.
        Assert.Equal(new[] { "520", "340" }, cells.Select(c => c.highScoreTxt.text));
        Assert.Equal(new[] { true, false }, cells.Select(c => c.StarHighScore.gameObject.activeSelf));
        Assert.Equal("2024/03/06", cells[0].dateTxt.text);
        // The best score is also stored in PlayerPrefs under HighScore.
        Assert.Equal(520f, PlayerPrefs.GetFloat("HighScore"));
    }

    static ProfileCard Card(GameObject page, string name)
    {
        ProfileCard card = Add<ProfileCard>(page, name);
        card.userNameText = Label(card.gameObject, "Name");
        card.schoolNameText = Label(card.gameObject, "School");
        card.gradeText = Label(card.gameObject, "Grade");
        card.age = Label(card.gameObject, "Age");
        // Cards start hidden, so the assertions show the controller picked exactly one.
        card.gameObject.SetActive(false);
        return card;
    }

    [Fact]
    public void Job62_ProfileCard_SchoolStudentInEnglish()
    {
        Student(1002, home: false);
        // PhotoName 2 is a 1-based avatar number, so the avatar shown is avatarImages[1].
        InformationSubscriber.PhotoName = "2";
        GameObject page = Hidden("Profile");
        ProfileController profile = page.AddComponent<ProfileController>();
        profile.avatarImage = Img(page, "Avatar");
        profile.avatarImages = Sprs("avatar", 4);
        profile.arabicCard = Card(page, "ArabicCard");
        profile.englishCard = Card(page, "EnglishCard");
        profile.arabicB2CCard = Card(page, "ArabicHomeCard");
        profile.englishB2CCard = Card(page, "EnglishHomeCard");
        page.SetActive(true);

        Assert.Same(profile.avatarImages[1], profile.avatarImage.sprite);
        // A school student with English gets the English school card, while the Arabic card and
        // the home cards stay hidden.
        Assert.True(Loop.RunUntil(() => profile.englishCard.gameObject.activeSelf));
        Assert.Equal("Omar Karim", profile.englishCard.userNameText.text);
        Assert.Equal("3A", profile.englishCard.gradeText.text);
        Assert.Equal("Al Noor Primary School", profile.englishCard.schoolNameText.text);
        Assert.False(profile.arabicCard.gameObject.activeSelf || profile.englishB2CCard.gameObject.activeSelf);
    }

    [Fact]
    public void Job63_ChangeAvatar_SavesItOnTheServer()
    {
        Student(1002, home: false);
        InformationSubscriber.PhotoName = "2";
        GameObject page = Hidden("Avatars");
        ChangeAvatarController avatars = page.AddComponent<ChangeAvatarController>();
        avatars.buttonsImages = Objects(page, false, "Selected1", "Selected2", "Selected3", "Selected4").ToArray();
        avatars.avatarsImages = Sprs("avatar", 4);
        avatars.image = Img(page, "Avatar");
        page.SetActive(true);
        // On opening, PhotoName 2 highlights selection index 1.
        Assert.True(avatars.buttonsImages[1].activeSelf);

        // ChangeAvatarPicture takes a 0-based index: 3 stores PhotoName 4, shows sprite 3, marks
        // only the fourth selection and saves 4 as AVATAR on the server.
        avatars.ChangeAvatarPicture(3);

        Assert.Equal("4", InformationSubscriber.PhotoName);
        Assert.Same(avatars.avatarsImages[3], avatars.image.sprite);
        Assert.Equal(new[] { false, false, false, true }, avatars.buttonsImages.Select(b => b.activeSelf));
        Assert.True(Loop.RunUntil(() => Field("SUBSCRIBERS", "ID", 1002, "AVATAR") == 4));
    }

    [Fact]
    public void Job64_Notifications_ListedThenMarkedSeen()
    {
        Student(1002, home: false);
        InformationSubscriber.Language = 0;
        GameObject page = Hidden("Notifications");
        NotificationContoller notifications = page.AddComponent<NotificationContoller>();
        notifications.notificationParent = Ui("List", page);
        // Both language prefabs are the same cell, so the test holds whichever one Language 0
        // selects.
        notifications.notificationEnglishPrefab = notifications.notificationArabPrefab = NotificationCell();
        // The count badge sits outside the page and starts hidden, and the page fills in its
        // label.
        notifications.countObject = Hidden("Count", Ui("Badge"));
        Label(notifications.countObject);
        UpdateNotification seen = Hidden("SeenOnOpen").AddComponent<UpdateNotification>();
        seen.notificationContoller = notifications;
        page.SetActive(true);

        Assert.True(Loop.RunUntil(() => notifications.notificationParent.transform.childCount == 2));
        Assert.Equal("2", notifications.countObject.GetComponentInChildren<Text>().text);
        // Student 1002 has two notifications, listed by id from highest to lowest, and the badge
        // shows their count.
        Assert.Equal(new long[] { 72, 71 }, Children<NotificationCell>(notifications.notificationParent).Select(c => c.notificationEntity.notificationId));

        // Activating the seen-on-open object marks 71 and 72 as seen on the server, while 73,
        // which is not in this student's list, stays 0.
        seen.gameObject.SetActive(true);
        Assert.True(Loop.RunUntil(() => Field("NOTIFICATIONS", "notificationId", 71, "status") == 1));
        Assert.Equal(1, Field("NOTIFICATIONS", "notificationId", 72, "status"));
        Assert.Equal(0, Field("NOTIFICATIONS", "notificationId", 73, "status"));
        Loop.Run(1); // the app reads the server's reply

        seen.gameObject.SetActive(false);
        // Once the seen object is hidden again, the list is expected to show both entries with
        // status 1.
        Assert.True(Loop.RunUntil(() => notifications.notificationParent.transform.childCount == 2
            && Children<NotificationCell>(notifications.notificationParent).All(c => c.notificationEntity.status == 1)));
    }

    // ---------------------------------------------------------------- L. help mode (72-73)

    controllerHelpMode HelpModeScene()
    {
        GameObject scene = Hidden("HelpMode");
        controllerHelpMode help = scene.AddComponent<controllerHelpMode>();
        // Login comes first and the planet page second. Help mode is expected to open on the login
        // page.
        help.pages = new[] { Hidden("LoginPage", scene), Hidden("PlanetPage", scene) };
        scene.SetActive(true);
        return help;
    }

    static void NewChild()
    {
        Student(2003, home: true);
        JsonObject child = Row("SUBSCRIBERS", "ID", "2003");
        child["ISFIRSTLOGIN"] = 0;
        child["COINS"] = 0;
    }

    [Fact]
    public void Job72_HelpMode_FirstLoginWritesStartingItemsThenPlanetPage()
    {
        NewChild();
        // With isHelpModeUpdate true, UpdateDatabase and UpdateRegion write to the server. The
        // replay test shows they write nothing when it is false.
        InformationSubscriber.isHelpModeUpdate = true;
        controllerHelpMode help = HelpModeScene();

        Assert.True(Loop.RunUntil(() => help.pages[0].activeSelf));
        help.UpdateDatabase();
        help.UpdateRegion();

        // The requests run side by side: wait for the last of them.
        Assert.True(Loop.RunUntil(() => Field("SUBSCRIBERS", "ID", 2003, "ISFIRSTLOGIN") == 1
            && GameServer.Int(StoreRow(2003, 1, "R01"), "ITEM_STATUS") == 1 && GameServer.Int(StoreRow(2003, 1, "Rocket1"), "ITEM_STATUS") == 1));
        // A first login ends with 10 coins, region R01 and Rocket1 unlocked, and Rocket2 still
        // locked.
        Assert.Equal(10, Field("SUBSCRIBERS", "ID", 2003, "COINS"));
        Assert.Equal(0, GameServer.Int(StoreRow(2003, 1, "Rocket2"), "ITEM_STATUS"));

        LoadingScenes();
        QuestionHelpModeController questions = Hidden("Questions").AddComponent<QuestionHelpModeController>();
        // Leaving the help questions goes to PlanetPage.
        questions.LoadScene();
        Assert.True(Loop.RunUntil(() => ActiveScene == "PlanetPage"));
    }

    [Fact]
    public void Job72_HelpModeQuestions_CoinsFlyToCounterAndNextQuestion()
    {
        NewChild();
        InformationSubscriber.isHelpModeUpdate = true;
        GameObject page = Hidden("Questions");
        QuestionHelpModeController questions = page.AddComponent<QuestionHelpModeController>();
        questions.checkButton = Add<Button>(page, "Check");
        questions.questionObject = Objects(page, false, "Question1", "Question2");
        questions.Congratulations = Hidden("Congratulations", page);
        questions.Coins = Label(Ui("CoinsBar", page), "Coins", "0");
        questions.Gemz = Label(Ui("GemzBar", page), "Gemz", "0");
        questions.CoinsAim = Ui("CoinsBurst", page);
        questions.CoinsAim.AddComponent<Animator>();
        questions.GemzAim = Ui("GemzBurst", page);
        questions.GemzAim.AddComponent<Animator>();
        questions.FakeScorePrefab = Asset("FakeScore");
        questions.FakeScorePrefab.AddComponent<Text>();
        questions.FakeScorePrefab.AddComponent<FakeScoreAnimation>();
        GameObject first = questions.questionObject[0];
        page.SetActive(true);
        // One Step lets the first question show, with the check button not yet interactable.
        Loop.Step();
        Assert.True(first.activeSelf);
        Assert.False(questions.checkButton.interactable);

        // AddCoins(5) sets the label, PlayerPrefs and shared count to 5 and plays CoinsAnim. It
        // also places a floating +5 under the coins bar, which removes itself within 100 frames.
        questions.AddCoins(5);

        Assert.Equal("5", questions.Coins.text);
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(5, InformationSubscriber.CoinsCount);
        Assert.Equal("CoinsAnim", questions.CoinsAim.GetComponent<Animator>().StateName);
        FakeScoreAnimation fake = questions.Coins.transform.parent.GetComponentInChildren<FakeScoreAnimation>();
        Assert.Equal("+5", fake.scoreTextFader.text);
        Assert.True(Loop.RunUntil(() => fake == null, 100));

        // By now the answered question has been taken out of the list, so index 0 holds the next
        // question.
        GameObject second = questions.questionObject[0];
        questions.OnClickShowQuestion();
        Assert.True(Loop.RunUntil(() => second.activeSelf));
        Loop.Step();
        // Unity's == reports a destroyed object as null once the frame ends, which is why this
        // check comes after a Step.
        Assert.True(first == null);
    }

    [Fact]
    public void Job73_ReplayTutorial_WritesNothingAndSkipsBackToPlanetPage()
    {
        NewChild();
        InformationSubscriber.isHelpModeUpdate = true;
        GameObject settingsPage = Hidden("Settings");
        SettingsPageController settings = settingsPage.AddComponent<SettingsPageController>();
        settings.imgLanguage = Img(settingsPage);
        settings.mLanguange = Sprs("language", 2);
        settingsPage.SetActive(true);
        controllerHelpMode help = null;
        GameObject skip = null;
        // The HelpMode scene builder adds a skip object with an image, a button and the
        // SkeptStoreMode handler, so the test can click out of the tutorial.
        Loop.RegisterScene("HelpMode", () =>
        {
            help = HelpModeScene();
            skip = Ui("Skip", help.gameObject);
            skip.AddComponent<Image>();
            skip.AddComponent<Button>();
            skip.AddComponent<SkeptStoreMode>();
        });
        LoadingScenes();

        // Opening help mode from settings clears isHelpModeUpdate, so the update calls below must
        // leave every row as it was.
        settings.HelpMode();

        Assert.True(Loop.RunUntil(() => help != null && help.pages[0].activeSelf));
        Assert.False(InformationSubscriber.isHelpModeUpdate);
        help.UpdateDatabase();
        help.UpdateRegion();
        Loop.Run(20);
        Assert.Equal(0, Field("SUBSCRIBERS", "ID", 2003, "ISFIRSTLOGIN"));
        Assert.Equal(0, GameServer.Int(StoreRow(2003, 1, "Rocket1"), "ITEM_STATUS"));
        Assert.Equal(0, GameServer.Int(StoreRow(2003, 1, "R01"), "ITEM_STATUS"));

        // Clicking skip returns to PlanetPage and sets isHelpModeUpdate back to true.
        Assert.True(Pointer.Click(skip));
        Assert.True(Loop.RunUntil(() => ActiveScene == "PlanetPage"));
        Assert.True(InformationSubscriber.isHelpModeUpdate);
    }
}

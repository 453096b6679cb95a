using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using ServerStandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>Jobs 9-11 and 16-24: the account picker, the home sign-up wizard and its plans, passwords.</summary>
public class HomeAccountsTests : GameTest
{
    const string PaidPlan = "plan.family.monthly";

    public HomeAccountsTests()
    {
        // Static sign-up and session state outlives each test instance, so every field the jobs
        // read is put back to a known value before each test starts.
        StandInStore.ResetStandIn();
        InformationSubscriber.IsB2C = false;
        InformationSubscriber.subscriptionInfo = null;
        InformationSubscriber.Parent = new Subscriber();
        InformationSubscriber.Children = new List<Subscriber>();
        InformationSubscriber.isExpired = false;
        InformationSubscriber.id = 0;
        InformationSubscriber.UserPassword = string.Empty;
        B2CSignUp.parentId = 0;
        B2CSignUp.childId = 0;
        B2CSignUp.selectedPlan = null;
        B2CSignUp.childLastName = null;
        LoadingScreen.NamePlanet = null;
        Translater.IsArabic = false;
        // The subject is pinned so each test starts from the same value. Job19 still expects the
        // new child's SUBJECT_ID to be 1, not this 3.
        InfoData.SUBJECT_ID = 3;
    }

    // ---- jobs 9-11: account picker ------------------------------------------------------------

    [Fact]
    public void Job09_StoredCredentials_AutoLoginListsFamily()
    {
        ChooseUser picker = Picker("sparent", "parent123");

        Assert.True(Loop.RunUntil(() => picker.parentTransformChildren.childCount == 1));
        Assert.Equal(new[] { "Huda" }, CellNames(picker.parentTransformParent));
        Assert.Equal(new[] { "Omar" }, CellNames(picker.parentTransformChildren));
        Assert.True(picker.childernUpperFrames[0].activeSelf);
        Assert.False(InformationSubscriber.IsB2C);
    }

    [Fact]
    public void Job09_NoStoredCredentials_ShowsLoginScreen()
    {
        ChooseUser picker = Picker(null, null);

        Assert.True(picker.loginScreen.activeSelf);
        Assert.False(picker.gameObject.activeSelf);
    }

    [Fact]
    public void Job10_SchoolChild_WrongPasswordRefused_RightOneOpensPlanet()
    {
        ChooseUser picker = Picker("sparent", "parent123");
        Assert.True(Loop.RunUntil(() => picker.parentTransformChildren.childCount == 1));
        Assert.True(Pointer.Click(picker.parentTransformChildren.GetChild(0).gameObject));
        Assert.True(picker.enterPasswordGO.activeSelf);
        Assert.Equal("Omar", picker.enterPasswordGO.GetComponent<EnterPasswordController>().username.text);

        // The parent's own password is refused for a school child. The scene stays "Boot" and the
        // session id stays 0.
        picker.enteredPassword.text = "parent123";
        picker.CheckEnteredPassword();
        Loop.Run(5);
        Assert.Equal("Boot", ActiveScene);
        Assert.Equal(0, InformationSubscriber.id);

        picker.enteredPassword.text = "student123";
        picker.CheckEnteredPassword();
        Assert.True(Loop.RunUntil(() => ActiveScene == "Loading"));
        Assert.Equal("PlanetPage", LoadingScreen.NamePlanet);
        Assert.Equal(1002, InformationSubscriber.id);
        Assert.Equal("student123", InformationSubscriber.UserPassword); // the old password job 24 asks for
    }

    [Fact]
    public void Job10_HomeChild_NoPassword_ExpiryRecordedButNotBlocking()
    {
        ChooseUser picker = Picker("hparent", "home123");
        Assert.True(Loop.RunUntil(() => picker.parentTransformChildren.childCount == 2));
        Assert.Equal(new[] { "Sami", "Rana" }, CellNames(picker.parentTransformChildren));

        Assert.True(Pointer.Click(picker.parentTransformChildren.GetChild(1).gameObject));

        Assert.True(Loop.RunUntil(() => ActiveScene == "Loading"));
        Assert.True(InformationSubscriber.isExpired);
        Assert.Equal("HelpMode", LoadingScreen.NamePlanet);
        Assert.Equal(2003, InformationSubscriber.id);
    }

    [Fact]
    public void Job11_BoughtPlan_PickerSyncsTheStoreEndDate()
    {
        StandInStore.TestApprove(PaidPlan, new DateTime(2031, 6, 30));
        B2CPlanChooser chooser = Chooser(out B2CSignUp wizard);
        // This overrides the id from NewHomeParent, so the purchase and its step row land on
        // account 2001. The picker below signs in as that account.
        B2CSignUp.parentId = 2001;
        Assert.True(Pointer.Click(chooser.cpbc.plans[1].gameObject));
        chooser.GoToNextStep();
        chooser.ConfirmedFromPopup();
        Assert.True(Loop.RunUntil(() => wizard.steps[2].activeSelf));
        // Details holds the chosen plan's id, which is 4 for the paid plan built in Plans().
        Assert.Equal(4, GameServer.Int(Step(2001, 2), "Details"));
        Assert.Equal(new DateTime(2031, 6, 30), InformationSubscriber.subscriptionInfo.getExpireDate());

        // Only creating and enabling the picker matters here. Its auto-login reads the store's end
        // date and writes it back to the account.
        Picker("hparent", "home123");

        // The server stores the store's 2031-06-30 end date as yyyy-MM-dd.
        Assert.True(Loop.RunUntil(() => GameServer.Str(Account(2001), "EXPIRY_DATE") == "2031-06-30"));
    }

    // ---- job 16: parent registration ----------------------------------------------------------

    [Fact]
    public void Job16_RegisterParent_EmptyRefused_ThenAddedWithStep1()
    {
        int accounts = Server.Rows("SUBSCRIBERS").Count;
        B2CSignUp wizard = Wizard();
        B2CParentInitialForm form = ParentForm(wizard);
        Loop.Run(2);

        form.RegisterParent();
        Loop.Run(3);
        Assert.Equal("Email error", Shown(form.parentEmailIF));
        Assert.Equal("Password error", Shown(form.parentPasswordIF));
        Assert.Equal("FirstName error", Shown(form.parentFirstNameIF));
        Assert.Equal("Choose country", form.countryErrorMessage.text);
        Assert.True(form.privacyandTermsError.activeSelf);
        Assert.Equal(accounts, Server.Rows("SUBSCRIBERS").Count);

        form.ShowCountries();
        Assert.Equal(new[] { "Egypt", "Jordan", "United Arab Emirates" }, CountryNames(form.countriesGrid));
        Assert.True(Pointer.Click(Cell(form.countriesGrid, "Jordan")));
        Assert.True(Loop.RunUntil(() => form.citiesGO.activeSelf));
        form.ShowCities();
        Assert.Equal(new[] { "Amman", "Irbid" }, CountryNames(form.citiesGrid));
        Assert.True(Pointer.Click(Cell(form.citiesGrid, "Irbid")));
        Assert.Equal("Irbid", form.cityName.text);

        Fill(form, "New.Parent@home.example", "secret12");
        form.RegisterParent();

        Assert.True(Loop.RunUntil(() => wizard.steps[1].activeSelf));
        JsonObject parent = Row("SUBSCRIBERS", "USERNAME", "new.parent@home.example");
        Assert.Equal(15, GameServer.Int(parent, "SECURITY_ROLE_ID"));
        Assert.Equal(102, GameServer.Int(parent, "GEOGRAPHY_ID"));
        Assert.Equal(GameServer.Int(parent, "ID"), B2CSignUp.parentId);
        Assert.NotNull(Step(B2CSignUp.parentId, 1));
        Assert.Equal("new.parent@home.example", PlayerPrefs.GetString("username"));
    }

    /// <summary>
    /// Cases: no dot after the @; 7 characters; letters only; digits only; and a username that
    /// differs from a taken one only by case.
    /// </summary>
    [Theory]
    [InlineData("parent@home", "secret12", "Email error")]
    [InlineData("maya@home.example", "secret1", "Password error")]
    [InlineData("maya@home.example", "secretpw", "Password error")]
    [InlineData("maya@home.example", "12345678", "Password error")]
    [InlineData("Lina@Home.example", "secret12", "Email taken")]
    public void Job16_MalformedEmailWeakPasswordOrTakenUsername_Refused(string email, string password, string error)
    {
        Row("SUBSCRIBERS", "USERNAME", "hparent")["USERNAME"] = "lina@home.example";
        int accounts = Server.Rows("SUBSCRIBERS").Count;
        B2CSignUp wizard = Wizard();
        B2CParentInitialForm form = ParentForm(wizard);
        Loop.Run(2);
        // A country is picked so that only the email or password can be at fault.
        form.OnCountrySelected(3, "Egypt");

        Fill(form, email, password);
        form.RegisterParent();
        Loop.Run(5);

        // The error can land on either field depending on the case, so both are checked.
        Assert.Contains(error, new[] { Shown(form.parentEmailIF), Shown(form.parentPasswordIF) });
        Assert.Equal(accounts, Server.Rows("SUBSCRIBERS").Count);
        Assert.True(wizard.steps[0].activeSelf);
    }

    // ---- job 17: choose a plan ----------------------------------------------------------------

    [Fact]
    public void Job17_FreePlan_SkipsStoreAndRecordsStep2()
    {
        B2CPlanChooser chooser = Chooser(out B2CSignUp wizard);

        // With no plan picked, Next only shows the error.
        chooser.GoToNextStep();
        Assert.True(chooser.errorText.activeSelf);

        Assert.True(Pointer.Click(chooser.cpbc.plans[0].gameObject));
        chooser.GoToNextStep();

        // The free plan never opens the purchase popup.
        Assert.False(chooser.subscriptionPopup.activeSelf);
        Assert.True(Loop.RunUntil(() => wizard.steps[2].activeSelf));
        // Details 1 is the free plan's id. The child count of 2 comes from that plan.
        Assert.Equal(1, GameServer.Int(Step(B2CSignUp.parentId, 2), "Details"));
        Assert.Equal(2, wizard.numberofChildren);
    }

    [Fact]
    public void Job17_PaidPlan_StoreAnswersUnpaid_TakesFailurePath()
    {
        B2CPlanChooser chooser = Chooser(out B2CSignUp wizard);
        Assert.True(Pointer.Click(chooser.cpbc.plans[1].gameObject));
        chooser.GoToNextStep();
        Assert.True(chooser.subscriptionPopup.activeSelf);

        // The store was not approved in this test, so the purchase fails. The wizard stays on step
        // 1, no step 2 row is written and no subscription info is set.
        chooser.ConfirmedFromPopup();
        Loop.Run(5);

        Assert.False(wizard.loading.activeSelf);
        Assert.True(wizard.steps[1].activeSelf);
        Assert.Null(Step(B2CSignUp.parentId, 2));
        Assert.Null(InformationSubscriber.subscriptionInfo);
    }

    // A paid plan the test approved: Job11_BoughtPlan_PickerSyncsTheStoreEndDate.

    // ---- jobs 18-20: profile, children, wizard ------------------------------------------------

    [Fact]
    public void Job18_CompleteProfile_UpdatesParentAndRecordsStep3()
    {
        B2CSignUp wizard = Wizard();
        // The profile form is step 2 of the wizard, and success moves it to step 3.
        wizard.GoToStep(2);
        B2CSignUp.parentId = NewHomeParent();
        B2CParentCompleteForm form = new GameObject("CompleteForm").AddComponent<B2CParentCompleteForm>();
        form.signupController = wizard;
        // Outline is added before InputField so the test can read the red outline a missing first
        // name gets.
        form.parentFirstNameIF = Ui("First", null, typeof(Outline), typeof(InputField)).GetComponent<InputField>();
        form.parentLastNameIF = Ui("Last", null, typeof(Outline), typeof(InputField)).GetComponent<InputField>();
        form.parentPhoneNumberIF = Add<InputField>(null, "Phone");

        form.parentLastNameIF.text = "Saleh";
        form.RegisterParent();
        // With the first name empty the server row keeps "Maya" from NewHomeParent.
        Loop.Run(3);
        Assert.True(form.parentFirstNameIF.GetComponent<Outline>().effectColor == Color.red);
        Assert.Equal("Maya", GameServer.Str(Account(B2CSignUp.parentId), "FIRST_NAME"));

        form.parentFirstNameIF.text = "Mayar";
        form.parentPhoneNumberIF.text = "0790000000";
        form.RegisterParent();

        Assert.True(Loop.RunUntil(() => wizard.steps[3].activeSelf));
        JsonObject parent = Account(B2CSignUp.parentId);
        // ARABIC_FULL_NAME is the first and last names joined with one space.
        Assert.Equal("Mayar Saleh", GameServer.Str(parent, "ARABIC_FULL_NAME"));
        Assert.Equal("0790000000", GameServer.Str(parent, "PHONE"));
        Assert.NotNull(Step(B2CSignUp.parentId, 3));
    }

    [Fact]
    public void Job19_RegisterChild_ThroughDevAddressReachesServer()
    {
        B2CSignUp.parentId = 2001;
        B2CChildSignUp signUp = new GameObject("ChildSignUp").AddComponent<B2CChildSignUp>();
        signUp.parentFirstNameIF = TextInput("Nour");
        signUp.parentLastNameIF = TextInput("Haddad");
        signUp.parentArabicNameIF = TextInput("نور حداد");
        signUp.parentUserNameIF = TextInput("nour.h");
        signUp.parentPasswordIF = TextInput("kid12345");

        signUp.SignUp();

        JsonObject child = null;
        // The lambda assigns the found row to child for the asserts below. It waits until the row
        // exists and also has PARENT_ID 2001.
        Assert.True(Loop.RunUntil(() => (child = Server.Rows("SUBSCRIBERS").FirstOrDefault(s => GameServer.Str(s, "USERNAME") == "nour.h")) != null
                                        && GameServer.Int(child, "PARENT_ID") == 2001));
        Assert.Equal(16, GameServer.Int(child, "SECURITY_ROLE_ID"));
        Assert.Equal(GameServer.Int(child, "ID"), B2CSignUp.childId);
        Assert.Equal(1, GameServer.Int(child, "SUBJECT_ID"));
    }

    [Fact]
    public void Job19_ChildrenInfo_RefusesSameFirstNameAndAgeOver99()
    {
        B2CSignUp.childLastName = "Saleh";
        B2CChildrenInfo first = ChildForm("First"), second = ChildForm("Second");
        // One frame lets both forms copy B2CSignUp.childLastName into their last-name fields.
        Loop.Run(1);
        Assert.Equal("Saleh", first.lastNameIF.text);

        first.firstNameIF.inputField.text = "Sami";
        first.ageIF.inputField.text = "7";
        second.firstNameIF.inputField.text = "Sami";
        second.ageIF.inputField.text = "120";
        List<GameObject> children = new List<GameObject> { first.gameObject, second.gameObject };
        // Each form checks itself against every form in the list, so both see the shared first
        // name.
        first.NumberOfUncompletedFields(children);
        second.NumberOfUncompletedFields(children);

        // The first form counts only the duplicate name. The second counts the duplicate name and
        // the age of 120, which is over 99.
        Assert.Equal(1, first.numberOfUncompletedFields);
        Assert.Equal("FirstName taken", Shown(first.firstNameIF));
        Assert.Equal(2, second.numberOfUncompletedFields);
        Assert.Equal("Age error", Shown(second.ageIF));

        second.firstNameIF.inputField.text = "Rana";
        second.ageIF.inputField.text = "6";
        second.NumberOfUncompletedFields(children);
        Assert.Equal(0, second.numberOfUncompletedFields);
    }

    [Fact]
    public void Job20_WizardNavigation_MovesStepsAndImagesTogether()
    {
        B2CSignUp wizard = Wizard();

        // Two Next calls from step 0 land on step 2. Images are lit for every step up to and
        // including the current one.
        wizard.GoToNextStep();
        wizard.GoToNextStep();
        Assert.Equal(new[] { false, false, true, false }, wizard.steps.Select(s => s.activeSelf));
        Assert.Equal(new[] { true, true, true, false }, wizard.sic.stepImages.Select(s => s.activeSelf));

        wizard.GoToPreviousStep();
        Assert.Equal(new[] { false, true, false, false }, wizard.steps.Select(s => s.activeSelf));
        Assert.Equal(new[] { true, true, false, false }, wizard.sic.stepImages.Select(s => s.activeSelf));

        // Next on the last step keeps the wizard on step 3.
        wizard.GoToStep(3);
        wizard.GoToNextStep();
        Assert.True(wizard.steps[3].activeSelf);
        Assert.True(wizard.sic.stepImages.All(s => s.activeSelf));

        wizard.GoToLoginScreen();
        Assert.True(wizard.autoLogin.activeSelf);
        Assert.False(wizard.gameObject.activeSelf);
    }

    [Fact]
    public void Job20_ResumeFromRecordedPlanStep_OpensWizardAtStep2()
    {
        // Dropping the rows after step 2 leaves the plan step as the latest one recorded for
        // hparent.
        Server.Rows("SIGNUP_STEPS").RemoveAll(s => GameServer.Int(s, "StepNumber") > 2);
        B2CSignUp wizard = Wizard();
        // The wizard starts hidden so the test can see the picker open it.
        wizard.gameObject.SetActive(false);
        ChooseUser picker = Picker("hparent", "home123", wizard);

        Assert.True(Loop.RunUntil(() => wizard.gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true, false }, wizard.steps.Select(s => s.activeSelf));
        Assert.Equal(new[] { true, true, true, false }, wizard.sic.stepImages.Select(s => s.activeSelf));
        // Resuming restores plan 4 and its three children from the recorded plan step.
        Assert.Equal(4, B2CSignUp.selectedPlan.id);
        Assert.Equal(3, wizard.numberofChildren);
        Assert.False(picker.gameObject.activeSelf);
    }

    // ---- jobs 21-24: passwords ----------------------------------------------------------------

    [Fact]
    public void Job21_ResetHomeParentPassword_WithMailedCode()
    {
        // Hidden roots delay each component's Awake and OnEnable until SetActive(true) below,
        // after every reference is wired.
        GameObject root = Hidden("ResetPassword");
        ResetPasswordController reset = root.AddComponent<ResetPasswordController>();
        reset.signup = Ui("SignUp");
        reset.successfullyChanged = Ui("Changed", root);
        reset.sendCodeForm = Hidden("SendCode", root);
        SendCodeForm send = reset.sendCodeForm.AddComponent<SendCodeForm>();
        send.rpController = reset;
        send.loading = Ui("Loading");
        send.emailAddress = FormField("Email", reset.sendCodeForm);
        reset.resetPasswordForm = Hidden("ResetForm", root);
        ResetPasswordForm form = reset.resetPasswordForm.AddComponent<ResetPasswordForm>();
        form.rpController = reset;
        form.loading = Ui("Loading");
        form.sendCodeAgainBtn = Ui("Again");
        form.resetPasswordBtn = Ui("Reset");
        form.messageText = Label(null, "Message");
        form.success = reset.successfullyChanged;
        form.codeIF = FormField("Code", reset.resetPasswordForm);
        form.passwordIF = FormField("Password", reset.resetPasswordForm);
        form.confirmIF = FormField("Confirm", reset.resetPasswordForm);
        root.SetActive(true);

        send.emailAddress.inputField.text = "nobody@home.example";
        send.Send();
        Loop.Run(3);
        Assert.Equal("Email error", Shown(send.emailAddress));

        // Mixed-case "HParent" still finds hparent.
        send.emailAddress.inputField.text = "HParent";
        send.Send();
        Assert.True(Loop.RunUntil(() => reset.resetPasswordForm.activeSelf));
        Assert.Contains("(hparent)", form.messageText.text);
        JsonObject mail = Server.Rows("EMAILS").Last();
        Assert.Equal("hparent@home.example", GameServer.Str(mail, "TO"));
        // The reset code is the first six digits in the mailed body.
        string code = Regex.Match(GameServer.Str(mail, "BODY"), @"\d{6}").Value;

        // This picks a six-digit code that cannot equal the mailed one.
        form.codeIF.inputField.text = code == "000000" ? "111111" : "000000";
        form.passwordIF.inputField.text = "newpass12";
        form.confirmIF.inputField.text = "newpass12";
        form.Send();
        Loop.Run(3);
        Assert.False(reset.successfullyChanged.activeSelf);
        Assert.True(form.resetPasswordBtn.activeSelf);
        // A wrong code leaves the stored password untouched and the reset button visible.
        Assert.Equal("home123", GameServer.Str(Account(2001), "PASSWORD"));

        form.codeIF.inputField.text = code;
        form.Send();
        Assert.True(Loop.RunUntil(() => reset.successfullyChanged.activeSelf));
        Assert.False(reset.resetPasswordForm.activeSelf);
        Assert.Equal("newpass12", GameServer.Str(Account(2001), "PASSWORD"));
    }

    [Fact]
    public void Job22_ParentForgotPassword_MailsTheAccountsAddress()
    {
        ForgotPasswordController forgot = new GameObject("Forgot").AddComponent<ForgotPasswordController>();
        forgot.userNameField = TextInput("sparent");
        forgot.popUpForgetEmail = Hidden("Confirm");
        forgot.Popupsuccess = Hidden("Sent");
        forgot.bodyEmail = Label(null, "Body");

        forgot.GetEmailByUserName();
        Assert.True(Loop.RunUntil(() => forgot.popUpForgetEmail.activeSelf));
        Assert.Equal("We will send a new password to: sparent@school.example. Would you like to proceed?", forgot.bodyEmail.text);

        forgot.ConfirmSendEmail();
        Assert.True(Loop.RunUntil(() => forgot.Popupsuccess.activeSelf));
        JsonObject mail = Server.Rows("EMAILS").Last();
        Assert.Equal("sparent@school.example", GameServer.Str(mail, "TO"));
        Assert.StartsWith("Dear Huda,", GameServer.Str(mail, "BODY"));
        Assert.Contains("forgot-password.aspx?p=sparent", GameServer.Str(mail, "BODY"));
    }

    [Fact]
    public void Job23_ResetChildPasswordFromParentApp_MailsTheParent()
    {
        // The child's reset mails the parent, so the parent's address and name must be set first.
        InformationSubscriber.Parent = new Subscriber { ID = 1001, USERNAME = "sparent", FIRST_NAME = "Huda", EMAIL = "sparent@school.example" };
        ForgotPasswrodChildrenController forgot = new GameObject("ForgotChild").AddComponent<ForgotPasswrodChildrenController>();
        forgot.popUpForgetEmail = Hidden("Confirm");
        forgot.Popupsuccess = Hidden("Sent");
        forgot.bodyEmail = Label(null, "Body");
        GameObject cellObject = Ui("ChildCell", null, typeof(Image), typeof(Button));
        ChildCell cell = cellObject.AddComponent<ChildCell>();
        cell.NameChild = Label(cellObject, "Name");
        cell.avatarChild = Add<Image>(cellObject, "Avatar");
        cell.forgotPassword = Ui("Reset", cellObject, typeof(Image), typeof(Button)).GetComponent<Button>();
        Ui("Label", cell.forgotPassword.gameObject, typeof(Text));
        cell.FillData(Resources.Load<Sprite>("Avatars/2"), new Subscriber { ID = 1002, FIRST_NAME = "Omar", USERNAME = "sstudent" }, forgot);

        Assert.True(Pointer.Click(cell.forgotPassword.gameObject));
        Assert.True(forgot.popUpForgetEmail.activeSelf);
        Assert.Contains("sparent@school.example", forgot.bodyEmail.text);

        forgot.ConfirmSendEmail();
        Assert.True(Loop.RunUntil(() => forgot.Popupsuccess.activeSelf));
        JsonObject mail = Server.Rows("EMAILS").Last();
        Assert.Equal("sparent@school.example", GameServer.Str(mail, "TO"));
        Assert.StartsWith("Dear Huda,", GameServer.Str(mail, "BODY"));
    }

    [Fact]
    public void Job24_StudentChangesPassword_WrongOldOneRefused()
    {
        // UserPassword holds the current password that the old-password field is checked against.
        InformationSubscriber.id = 1002;
        InformationSubscriber.UserPassword = "student123";
        ChangePasswordController change = new GameObject("ChangePassword").AddComponent<ChangePasswordController>();
        change.oldPassword = TextInput("student12");
        change.newPassword = TextInput("fresh123");
        change.confirmPassword = TextInput("fresh123");
        change.goBackevent = new UnityEvent();
        bool back = false;
        change.goBackevent.AddListener(() => back = true);

        change.ChangePassword();
        // A wrong old password never raises goBackevent.
        Loop.Run(3);
        Assert.False(back);

        change.oldPassword.text = "student123";
        change.ChangePassword();
        Assert.True(Loop.RunUntil(() => back));
        Assert.Equal("fresh123", GameServer.Str(Account(1002), "PASSWORD"));
    }

    // ---- the scene objects these jobs use -----------------------------------------------------

    /// <summary>A form field: the input field with its outline and error label.</summary>
    static InputFieldErrorMessage FormField(string name, GameObject parent)
    {
        GameObject go = Hidden(name, parent);
        go.AddComponent<Outline>();
        InputFieldErrorMessage field = go.AddComponent<InputFieldErrorMessage>();
        field.inputField = go.AddComponent<InputField>();
        field.errorLabel = Label(go, name + "Error");
        // The asserts match these texts, such as "Email error" and "FirstName taken".
        field.errorText = name + " error";
        field.errorTexts = new[] { name + " taken" };
        go.SetActive(true);
        return field;
    }

    /// <summary>The error text a field shows, or null in its default look.</summary>
    static string Shown(InputFieldErrorMessage field)
    {
        // A hidden error label means the field shows no error.
        return field.errorLabel.gameObject.activeSelf ? field.errorLabel.text : null;
    }

    static B2CSignUp Wizard()
    {
        GameObject go = Hidden("SignUp");
        B2CSignUp wizard = go.AddComponent<B2CSignUp>();
        // Four steps and four images, indices 0-3. They must exist before GoToStep(0) below.
        wizard.steps = Enumerable.Range(0, 4).Select(i => Ui("Step" + i, go)).ToArray();
        wizard.sic = Ui("StepImages", go).AddComponent<SetupImagesController>();
        wizard.sic.stepImages = Enumerable.Range(0, 4).Select(i => Ui("Image" + i, wizard.sic.gameObject)).ToArray();
        wizard.GoToStep(0);
        wizard.loading = Hidden("Loading", go);
        wizard.closeButton = Add<Button>(go, "Close");
        wizard.autoLogin = Hidden("AutoLogin");
        wizard.loginCanvas = Hidden("Login");
        go.SetActive(true);
        return wizard;
    }

    static ChoosePlanButtonsController Plans()
    {
        GameObject go = Ui("Plans");
        ChoosePlanButtonsController plans = go.AddComponent<ChoosePlanButtonsController>();
        // The plans list is indexed by the tests: index 0 is free plan 1 with 2 children, index 1
        // is paid plan 4 with 3 children.
        plans.plans = new List<ToggleInfo> { Plan(go, 1, "1", 2), Plan(go, 4, PaidPlan, 3) };
        return plans;
    }

    static ToggleInfo Plan(GameObject parent, int id, string productId, int children)
    {
        ToggleInfo plan = Ui("Plan" + id, parent, typeof(Toggle)).AddComponent<ToggleInfo>();
        plan.id = id;
        plan.productId = productId;
        plan.numberOfChildren = children;
        return plan;
    }

    B2CPlanChooser Chooser(out B2CSignUp wizard)
    {
        wizard = Wizard();
        wizard.GoToStep(1);
        B2CSignUp.parentId = NewHomeParent();
        B2CPlanChooser chooser = new GameObject("PlanChooser").AddComponent<B2CPlanChooser>();
        chooser.signupController = wizard;
        chooser.cpbc = Plans();
        chooser.errorText = Hidden("PlanError");
        chooser.subscriptionPopup = Hidden("ConfirmPurchase");
        chooser.purchaser = new GameObject("Purchaser").AddComponent<Purchaser>();
        chooser.purchaser.planChooser = chooser;
        return chooser;
    }

    static ChooseUser Picker(string username, string password, B2CSignUp wizard = null)
    {
        // With a null username nothing is stored, so the picker has no credentials to sign in
        // with.
        if (username != null)
        {
            PlayerPrefs.SetString("username", username);
            PlayerPrefs.SetString("password", password);
        }
        GameObject go = Hidden("ChooseUser");
        ChooseUser picker = go.AddComponent<ChooseUser>();
        picker.imgLanguage = Add<Image>(go, "Language");
        picker.mLanguange = new Sprite[2];
        picker.loginScreen = Hidden("Login");
        picker.loading = Hidden("Loading", go);
        picker.enterPasswordGO = Ui("EnterPassword", go);
        EnterPasswordController enter = picker.enterPasswordGO.AddComponent<EnterPasswordController>();
        enter.errorMessage = Hidden("WrongPassword", picker.enterPasswordGO);
        enter.username = Label(picker.enterPasswordGO, "Name");
        enter.avatarImage = Add<Image>(picker.enterPasswordGO, "Avatar");
        picker.enteredPassword = Add<InputField>(picker.enterPasswordGO, "Password");
        picker.cellPrfab = UserCellPrefab();
        picker.parentTransformParent = Ui("Parents", go).transform;
        picker.parentTransformChildren = Ui("Children", go).transform;
        picker.avatarSprites = new Sprite[4];
        // Three frames, named Frame1 to Frame3.
        picker.childernUpperFrames = Enumerable.Range(1, 3).Select(i => Hidden("Frame" + i, go)).ToList();
        picker.cpc = Plans();
        // Without a wizard the picker has no sign-up form to resume.
        picker.signupForm = wizard != null ? wizard.gameObject : null;
        go.SetActive(true);
        return picker;
    }

    static GameObject UserCellPrefab()
    {
        GameObject prefab = Prefab.Create("UserCell");
        ChooseUserCell cell = prefab.AddComponent<ChooseUserCell>();
        cell.button = prefab.AddComponent<Button>();
        cell.userImage = Add<Image>(prefab, "Avatar");
        cell.username = Label(prefab, "Name");
        return prefab;
    }

    static string[] CellNames(Transform grid)
    {
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<ChooseUserCell>().username.text).ToArray();
    }

    static B2CParentInitialForm ParentForm(B2CSignUp wizard)
    {
        GameObject go = Hidden("ParentForm");
        B2CParentInitialForm form = go.AddComponent<B2CParentInitialForm>();
        form.signupController = wizard;
        form.parentEmailIF = FormField("Email", go);
        form.parentPasswordIF = FormField("Password", go);
        form.parentFirstNameIF = FormField("FirstName", go);
        form.parentLastNameIF = FormField("LastName", go);
        form.parentPhoneNameIF = FormField("Phone", go);
        form.countryName = Label(go, "Country");
        form.countryOutline = Add<Outline>(go, "CountryBox");
        form.countryErrorMessage = Label(go, "CountryLabel");
        form.cityName = Label(go, "City");
        form.closeButton = Ui("Close", go);
        form.searchInput = Add<InputField>(go, "Search");
        form.citySearchInput = Add<InputField>(go, "CitySearch");
        form.privacy = Add<Toggle>(go, "Privacy");
        form.terms = Add<Toggle>(go, "Terms");
        form.privacyLabel = Label(go, "PrivacyLabel");
        form.termsLabel = Label(go, "TermsLabel");
        form.privacyandTermsError = Hidden("PrivacyError", go);
        form.countriesPopup = Hidden("Countries", go);
        form.countriesGrid = Ui("Grid", form.countriesPopup).transform;
        form.citiesPopup = Hidden("Cities", go);
        form.citiesGrid = Ui("Grid", form.citiesPopup).transform;
        form.citiesGO = Hidden("CityPicker", go);
        GameObject prefab = Prefab.Create("CountryCell");
        CountryCell cell = prefab.AddComponent<CountryCell>();
        cell.button = prefab.AddComponent<Button>();
        cell.nameText = Label(prefab, "Name");
        form.countryPrefab = prefab;
        go.SetActive(true);
        return form;
    }

    static void Fill(B2CParentInitialForm form, string email, string password)
    {
        form.parentEmailIF.inputField.text = email;
        form.parentPasswordIF.inputField.text = password;
        form.parentFirstNameIF.inputField.text = "Maya";
        form.parentLastNameIF.inputField.text = "Saleh";
        form.privacy.isOn = true;
        form.terms.isOn = true;
    }

    static string[] CountryNames(Transform grid)
    {
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).GetComponent<CountryCell>().nameText.text).ToArray();
    }

    static GameObject Cell(Transform grid, string name)
    {
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).gameObject)
            .First(c => c.GetComponent<CountryCell>().nameText.text == name);
    }

    static B2CChildrenInfo ChildForm(string name)
    {
        GameObject go = Hidden(name);
        B2CChildrenInfo info = go.AddComponent<B2CChildrenInfo>();
        info.firstNameIF = FormField("FirstName", go);
        info.lastNameIF = FormField("LastName", go);
        info.ageIF = FormField("Age", go);
        info.stdSchool = FormField("School", go);
        go.SetActive(true);
        return info;
    }

    // ---- server rows ----------------------------------------------------------------------------

    static JsonObject Account(int id)
    {
        // First throws when no account has this id.
        return Server.Rows("SUBSCRIBERS").First(s => GameServer.Int(s, "ID") == id);
    }

    static JsonObject Step(int parentId, int step)
    {
        // FirstOrDefault returns null when the step was never recorded, which the Assert.Null
        // checks rely on.
        return Server.Rows("SIGNUP_STEPS").FirstOrDefault(s => GameServer.Int(s, "ParentId") == parentId && GameServer.Int(s, "StepNumber") == step);
    }

    /// <summary>A home parent who has just registered (step 1 done).</summary>
    static int NewHomeParent()
    {
        JsonObject row = GameServer.NewRow();
        row["USERNAME"] = "maya@home.example";
        row["PASSWORD"] = "secret12";
        row["FIRST_NAME"] = "Maya";
        // This is the role Job16 expects on a newly registered parent.
        row["SECURITY_ROLE_ID"] = 15;
        return GameServer.Int(Server.Insert("SUBSCRIBERS", row), "ID");
    }
}

/*
 * Builds each of the game's scenes in code and registers it with SceneManager by name; the order
 * of registration fixes build indexes 0 to 3. Each Build method creates objects through the Node
 * helpers, fills the fields their components read, and adds button and slider listeners, so the
 * scene is complete when the method returns. Panel, Text, Picture, MakeButton and Tip are shared
 * by all four scenes. Sprites and audio clips are made from a name string alone.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, built in code as the scenes would hold them: every inspector
/// field that the scripts read is filled in and every button is wired. Art and sound are blank
/// placeholders that carry only a name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Call order is build order: LoadScene(0) builds StartScene and LoadScene(2) builds GameScene.
    /// Registering again replaces by name and keeps the index.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("StartScene", BuildStartScene);
        SceneManager.Register("StoryScene", BuildStoryScene);
        SceneManager.Register("GameScene", BuildGameScene);
        SceneManager.Register("PrototypeScene", BuildPrototypeScene);
    }

    private static void BuildStartScene()
    {
        Transform canvas = Node("Canvas", null, 0, 0).AddComponent<Canvas>().transform;
        Text("Title", canvas, -200, 150, "街角咖啡馆").gameObject.AddComponent<TopicMove>();
        Button start = MakeButton("StartButton", canvas, 0, -50, "开始游戏");
        // GameStarter is the first listener and the click sound the second; UnityEvent.Invoke
        // calls listeners in the order they were added.
        start.onClick.AddListener(start.gameObject.AddComponent<StartGame>().GameStarter);

        AudioManager audio = Node("AudioManager", null, 0, 0).AddComponent<AudioManager>();
        audio.bgSource = Node("BackgroundMusic", audio.transform, 0, 0).AddComponent<AudioSource>();
        audio.soundSource = Node("Sounds", audio.transform, 0, 0).AddComponent<AudioSource>();
        audio.backgroundMusic = new[] { new AudioClip("TitleMusic") };
        audio.soundClips = new[] { new AudioClip("ButtonClick") };
        // Index 0 is the only entry in soundClips.
        start.onClick.AddListener(() => audio.PlaySound(0));
        Text("VolumeLabel", canvas, -120, -150, "音量");
        Slider volume = Node("VolumeSlider", canvas, 0, -150).AddComponent<Slider>();
        // Set before the listener is added, so this change from 0 to 0.5 calls no SettingVolume;
        // only later changes reach the audio manager.
        volume.value = 0.5f;
        volume.onValueChanged.AddListener(audio.SettingVolume);
    }

    private static void BuildStoryScene()
    {
        Transform canvas = Node("Canvas", null, 0, 0).AddComponent<Canvas>().transform;
        Text("Story", canvas, 0, 0, "一个下雨的午后，你接手了街角的小咖啡馆。每位客人都带着自己的心事走进来……");
        Node("SceneJumper", null, 0, 0).AddComponent<WaitAndJumpScene>();
    }

    private static void BuildGameScene()
    {
        Transform canvas = Node("Canvas", null, 0, 0).AddComponent<Canvas>().transform;
        // UIManager and LoadSceneManager share one object named UIManager.
        GameObject managers = Node("UIManager", null, 0, 0);
        managers.AddComponent<UIManager>();
        managers.AddComponent<LoadSceneManager>();

        // Every panel starts at alpha 0 with raycasts off (see Panel), so nothing in it is shown
        // or clickable to the shell until its CanvasGroup changes.
        Transform startPanel = Panel("StartPanel", canvas);
        // StartGamePanel is given the open-shop button; this method adds no listener to it.
        startPanel.gameObject.AddComponent<StartGamePanel>().startButton = MakeButton("OpenShopButton", startPanel, 0, 0, "开门营业");

        Transform tipPanel = Panel("TipPanel", canvas);
        tipPanel.gameObject.AddComponent<TipGamePanel>();
        Text("TipText", tipPanel, 0, 0, "先询问客人，再拿杯子、加料、倒咖啡；点杯子贴标签，再点一次递给客人。");

        Transform main = Panel("MainPanel", canvas);
        main.gameObject.AddComponent<MainGamePanel>();
        // Both customer images start at (-700, 100) with no sprite, the same point as WalkFirst
        // below.
        Image customer1 = Picture("Customer1", main, -700, 100, null, Color.white);
        Image customer2 = Picture("Customer2", main, -700, 100, null, Color.white);
        // Alpha-0 colours make the mood mark and dialog box invisible while their objects stay
        // active; Look still lists them with that colour.
        Image moodMark = Picture("MoodMark", main, 150, 250, null, new Color(1, 1, 1, 0));
        Image dialogBox = Picture("DialogBox", main, 0, 350, "DialogBox", new Color(1, 1, 1, 0));
        TMP_Text dialogText = Text("DialogText", dialogBox.transform, 0, 0, "");
        Button question = MakeButton("QuestionButton", main, -300, 250, "询问");
        Slider scoreBar = Node("ScoreBar", main, -450, 450).AddComponent<Slider>();
        TMP_Text scoreText = Text("ScoreText", main, -300, 450, "0%");
        Timer timer = Text("Clock", main, 450, 450, "12:00").gameObject.AddComponent<Timer>();
        Button cupButton = MakeButton("CupButton", main, -450, -300, "拿杯子");
        string[] ingredientNames = { "牛奶", "奶油", "巧克力", "焦糖", "糖" };
        var ingredients = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            // Ingredient i+1 sits at x = -300 + 150i, so Ingredient1 to Ingredient5 run from -300
            // to 300 along y = -300.
            ingredients[i] = MakeButton("Ingredient" + (i + 1), main, -300 + 150 * i, -300, ingredientNames[i]);
        }
        Button pot = MakeButton("Pot", main, 300, -100, "咖啡壶");
        Button trash = MakeButton("Trash", main, 450, -300, "垃圾桶");

        // The cup is one object carrying Image, Button and CoffeCup. Its layer, sugar, coffee-mark
        // and label images are children.
        GameObject cupObject = Node("Cup", main, 0, -150);
        cupObject.AddComponent<Image>().sprite = new Sprite("Cup");
        Button cupClick = cupObject.AddComponent<Button>();
        CoffeCup cup = cupObject.AddComponent<CoffeCup>();
        cup.Base = new Vector3(0, -40, 0);
        cup.High = 15;
        cup.MaterialColor = new[] { new Color(1, 1, 0.9f), new Color(1, 0.95f, 0.8f), new Color(0.4f, 0.2f, 0.1f), new Color(0.8f, 0.5f, 0.2f) };
        for (int i = 0; i < 5; i++)
        {
            // All five layers are placed at (0, -40), the same point as Base.
            cup.AllMaterial.Add(Picture("Layer" + (i + 1), cupObject.transform, 0, -40, "Powder", Color.white).gameObject);
        }
        cup.Sugar = Picture("Sugar", cupObject.transform, 0, -40, "Sugar", Color.white).gameObject;
        cup.Sugar.AddComponent<sugarlocate>();
        cup.CoffeeMark = Picture("CoffeeMark", cupObject.transform, 0, 0, "Coffee", Color.white).gameObject;
        cup.Label = Picture("Label", cupObject.transform, 0, 20, "Label", Color.white).gameObject;
        // Every child is deactivated, and then the cup itself, so the cup and all its parts start
        // hidden.
        foreach (GameObject part in cup.AllMaterial)
        {
            part.SetActive(false);
        }
        cup.Sugar.SetActive(false);
        cup.CoffeeMark.SetActive(false);
        cup.Label.SetActive(false);
        cupObject.SetActive(false);
        // The cup's own click goes to clickcip, and the trash button empties it through daodiao.
        cupClick.onClick.AddListener(cup.clickcip);
        trash.onClick.AddListener(cup.daodiao);

        // The label is empty. BanTipAll.text is this button's own TMP_Text, which MakeButton put
        // on the same object.
        Button tipsButton = MakeButton("TipsButton", main, 450, 350, "");
        BanTipAll tips = tipsButton.gameObject.AddComponent<BanTipAll>();
        tips.button = tipsButton;
        tips.text = tipsButton.GetComponent<TMP_Text>();
        // Each Tip call adds a hidden bubble and a MouseOn to its button and returns the button's
        // object. AllBan holds those four objects in this order.
        tips.AllBan = new[]
        {
            Tip(question, "点这里听客人说出心事"),
            Tip(cupButton, "先拿一个杯子，才能加料"),
            Tip(pot, "加完料再倒咖啡，倒完就不能再加料了"),
            Tip(trash, "贴标签前倒掉可以重做，贴标签后倒掉会收走杯子"),
        };

        Transform winPanel = Panel("WinPanel", canvas);
        WinGamePanel win = winPanel.gameObject.AddComponent<WinGamePanel>();
        // Five empty texts, top to bottom, 60 units apart from y 200 to -40.
        win.allText = new[]
        {
            Text("WinScore", winPanel, 0, 200, ""),
            Text("WinTime", winPanel, 0, 140, ""),
            Text("WinServed", winPanel, 0, 80, ""),
            Text("WinPerfect", winPanel, 0, 20, ""),
            Text("WinMistakes", winPanel, 0, -40, ""),
        };
        MakeButton("QuitButton", winPanel, -150, -200, "退出游戏").onClick.AddListener(win.QuitGame);
        MakeButton("NewGameButton", winPanel, 150, -200, "再来一天").onClick.AddListener(win.NewScene);

        Transform endPanel = Panel("EndPanel", canvas);
        Image endImage = Picture("EndImage", endPanel, 0, 0, "EndImage", Color.white);
        Text("EndText", endImage.transform, 0, 0, "今天辛苦了，明天见！");
        // The end image has its own CanvasGroup at alpha 0 inside EndPanel's group. EndPanel is
        // handed this inner group, not its own.
        CanvasGroup endImageGroup = endImage.gameObject.AddComponent<CanvasGroup>();
        endImageGroup.alpha = 0;
        endPanel.gameObject.AddComponent<EndPanel>().FromEndImage = endImageGroup;

        GameController game = Node("GameController", null, 0, 0).AddComponent<GameController>();
        game.dialogTextBackground = dialogBox;
        game.dialogText = dialogText;
        game.scoreBar = scoreBar;
        game.scoreNum = scoreText;
        game.question = question;

        CustomerController customers = Node("CustomerController", null, 0, 0).AddComponent<CustomerController>();
        // Each kind becomes a CharacterItem whose four sprites are named kind plus Sad1, Sad2,
        // Happy1 and Happy2. AllCharacterImage keeps this order, WorkerMan at 0 and ElderWoman at
        // 5.
        string[] kinds = { "WorkerMan", "StudentMan", "ElderMan", "WorkerWoman", "StudentWoman", "ElderWoman" };
        foreach (string kind in kinds)
        {
            CharacterItem item = ScriptableObject.CreateInstance<CharacterItem>();
            item.SadImage1 = new Sprite(kind + "Sad1");
            item.SadImage2 = new Sprite(kind + "Sad2");
            item.HappyImage1 = new Sprite(kind + "Happy1");
            item.HappyImage2 = new Sprite(kind + "Happy2");
            customers.AllCharacterImage.Add(item);
        }
        // Five answer banks, entry1 to entry5, of two lines each.
        customers.questionAnswer = ScriptableObject.CreateInstance<questionAnswer>();
        customers.questionAnswer.entry1Answerbank = new[] { "最近总是提不起精神", "感觉心里空落落的" };
        customers.questionAnswer.entry2Answerbank = new[] { "今天有点低落", "工作不太顺利" };
        customers.questionAnswer.entry3Answerbank = new[] { "什么都不想做", "一点干劲也没有" };
        customers.questionAnswer.entry4Answerbank = new[] { "腰酸背痛的", "头有点疼" };
        customers.questionAnswer.entry5Answerbank = new[] { "刚刚失恋了", "和喜欢的人分开了" };
        customers.WalkFirst = new Vector3(-700, 100, 0);
        customers.WalkCenter = new Vector3(0, 100, 0);
        customers.WalkOut = new Vector3(700, 100, 0);
        // The two customer images made above become the current and next customer objects.
        customers.nowGameObject = customer1.gameObject;
        customers.NextGameObject = customer2.gameObject;
        // Mood sprites in order: MoodHappy, MoodLow, MoodWorst.
        customers.emotionPicture = new[] { new Sprite("MoodHappy"), new Sprite("MoodLow"), new Sprite("MoodWorst") };
        customers.emtionMark = moodMark;
        question.onClick.AddListener(customers.AnswerQuestion);

        // Timer is given the Clock text on its own object, which Text created before Timer was
        // added.
        timer.timetext = timer.GetComponent<TMP_Text>();

        Material material = Node("Material", null, 0, 0).AddComponent<Material>();
        // The Material component gets the five ingredient buttons, the cup button and the cup
        // object along with its starting local position (0, -150).
        material.MaterialButton = ingredients;
        material.button = cupButton;
        material.coffeecup = cupObject;
        material.coffeeCupPosition = cupObject.transform.localPosition;
        material.OperationPlatform = main.gameObject;
        cupButton.onClick.AddListener(material.AddMaterial0);
        // Cup and Material refer to each other: the cup button calls AddMaterial0, and the cup is
        // given Material back through cup.material.
        cup.material = material;

        CoffeePot coffeePot = pot.gameObject.AddComponent<CoffeePot>();
        coffeePot.coffecup = cupObject;
        // Ingredient buttons 0 to 4 go into button0 to button4, keeping the ingredients array
        // order.
        coffeePot.button0 = ingredients[0];
        coffeePot.button1 = ingredients[1];
        coffeePot.button2 = ingredients[2];
        coffeePot.button3 = ingredients[3];
        coffeePot.button4 = ingredients[4];
        pot.onClick.AddListener(coffeePot.PotOnClick);

        ActiveButton work = Node("ActiveButton", null, 0, 0).AddComponent<ActiveButton>();
        // ActiveButton gets nine buttons: question, cup, five ingredients, pot and trash. The tips
        // and panel buttons are left out.
        work.buttons = new[] { question, cupButton, ingredients[0], ingredients[1], ingredients[2], ingredients[3], ingredients[4], pot, trash };
    }

    private static void BuildPrototypeScene()
    {
        Canvas canvas = Node("Canvas", null, 0, 0).AddComponent<Canvas>();
        GameBehavior game = Node("GameBehavior", null, 0, 0).AddComponent<GameBehavior>();
        Transform stopPoint = Node("StopPoint", null, 0, 100).transform;
        Transform walkOutPoint = Node("WalkOutPoint", null, 700, 100).transform;

        // CreatePrefab makes the customer template: an image, an answer bank and a
        // CustomerBehavior that points at the stop and walk-out points. The generator at (-700,
        // 100) holds it.
        GameObject prefab = GameObject.CreatePrefab("Customer", typeof(RectTransform));
        prefab.AddComponent<Image>().sprite = new Sprite("StudentSad1");
        AnswerBank bank = prefab.AddComponent<AnswerBank>();
        bank.entry1Answerbank = new[] { "最近总是提不起精神", "感觉心里空落落的" };
        bank.entry2Answerbank = new[] { "今天有点低落", "考试没考好" };
        bank.entry3Answerbank = new[] { "什么都不想做", "一点干劲也没有" };
        bank.entry4Answerbank = new[] { "腰酸背痛的", "头有点疼" };
        bank.entry5Answerbank = new[] { "刚刚失恋了", "和喜欢的人分开了" };
        CustomerBehavior customer = prefab.AddComponent<CustomerBehavior>();
        customer.answerBank = bank;
        customer.stopPoint = stopPoint;
        customer.walkOutPoint = walkOutPoint;
        customer.customerType = 1;
        customer.sex = 0;
        customer.smoothTime = 0.3f;
        customer.maxSpeed = 2000;
        customer.walkOutSpeed = 700;
        CustomerGenerator generator = Node("CustomerGenerator", null, -700, 100).AddComponent<CustomerGenerator>();
        generator.customerPrefab = prefab;

        GameObject mood = Node("Mood", canvas.transform, 150, 250);
        mood.AddComponent<RawImage>().color = Color.gray;
        EmotionShower emotionShower = mood.AddComponent<EmotionShower>();

        RawImage dialogBox = Node("DialogBox", canvas.transform, 0, 350).AddComponent<RawImage>();
        dialogBox.color = new Color(1, 1, 1, 0);
        TMP_Text dialogText = Text("DialogText", dialogBox.transform, 0, 0, "");
        Slider scoreBar = Node("ScoreBar", canvas.transform, -450, 450).AddComponent<Slider>();
        TMP_Text scoreText = Text("ScoreText", canvas.transform, -300, 450, "");

        // AddMaterial gets an empty product text, the canvas and a CupPlace point; new cups come
        // from cupPrefab.
        AddMaterial addMaterial = Node("AddMaterial", null, 0, 0).AddComponent<AddMaterial>();
        addMaterial.product = Text("ProductText", canvas.transform, 0, -200, "");
        addMaterial.productString = string.Empty;
        addMaterial.canvas = canvas;
        addMaterial.coffeetrans = Node("CupPlace", canvas.transform, 0, -120).transform;
        GameObject cupPrefab = GameObject.CreatePrefab("CoffeeCup", typeof(RectTransform));
        cupPrefab.AddComponent<Image>().sprite = new Sprite("Cup");
        Button cupClick = cupPrefab.AddComponent<Button>();
        // The coffecup component is added to the prefab, and its clickcip is registered as the
        // prefab button's listener in the same step.
        cupClick.onClick.AddListener(cupPrefab.AddComponent<coffecup>().clickcip);
        addMaterial.coffeeCupPrefab = cupPrefab;

        Button question = MakeButton("QuestionButton", canvas.transform, -300, 250, "询问");
        question.onClick.AddListener(game.AnswerQuestion1);
        Button cupButton = MakeButton("CupButton", canvas.transform, -450, -300, "拿杯子");
        cupButton.onClick.AddListener(addMaterial.AddMaterial0);
        addMaterial.button = cupButton;
        // adds[i] goes with Ingredient i+1, so Ingredient1 calls AddMaterial1.
        UnityAction[] adds = { addMaterial.AddMaterial1, addMaterial.AddMaterial2, addMaterial.AddMaterial3, addMaterial.AddMaterial4, addMaterial.AddMaterial5 };
        // Eight slots: 0 is question, 1 is the cup button, 2 to 6 are the ingredients and 7 is the
        // remove button.
        var work = new Button[8];
        work[0] = question;
        work[1] = cupButton;
        for (int i = 0; i < 5; i++)
        {
            work[2 + i] = MakeButton("Ingredient" + (i + 1), canvas.transform, -300 + 150 * i, -300, "原料" + (i + 1));
            work[2 + i].onClick.AddListener(adds[i]);
        }
        work[7] = MakeButton("RemoveButton", canvas.transform, 450, -300, "撤销");
        work[7].onClick.AddListener(addMaterial.RemoveMaterial);
        ButtonState buttons = Node("ButtonState", null, 0, 0).AddComponent<ButtonState>();
        buttons.buttons = work;

        // GameBehavior is filled in last, once every object it refers to exists. playerAction and
        // addMaterial are the same AddMaterial.
        game.customerGenerator = generator;
        game.emotionShower = emotionShower;
        game.dialogText = dialogText;
        game.dialogTextBackground = dialogBox;
        game.buttons = buttons;
        game.Butt = question;
        game.scoreBar = scoreBar;
        game.scroe = scoreText;
        game.playerAction = addMaterial;
        game.addMaterial = addMaterial;
    }

    /// <summary>
    /// Every object gets a RectTransform. A null parent makes it a root, and (x, y) is relative to
    /// the parent.
    /// </summary>
    private static GameObject Node(string name, Transform parent, float x, float y)
    {
        var go = new GameObject(name, typeof(RectTransform));
        // The parent is set before localPosition so that x and y are taken in the new parent's
        // space.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A panel whose CanvasGroup starts hidden and lets no click through.</summary>
    private static Transform Panel(string name, Transform parent)
    {
        CanvasGroup group = Node(name, parent, 0, 0).AddComponent<CanvasGroup>();
        // Look skips everything under an alpha-0 group, and Click refuses anything under a group
        // that blocks no raycasts. These two settings hide a panel's contents from both.
        group.alpha = 0;
        group.blocksRaycasts = false;
        return group.transform;
    }

    private static TMP_Text Text(string name, Transform parent, float x, float y, string text)
    {
        TMP_Text label = Node(name, parent, x, y).AddComponent<TMP_Text>();
        label.text = text;
        return label;
    }

    private static Image Picture(string name, Transform parent, float x, float y, string sprite, Color color)
    {
        Image image = Node(name, parent, x, y).AddComponent<Image>();
        // A null name leaves no sprite, as for the customer images; Look prints those white images
        // as "blank".
        image.sprite = sprite == null ? null : new Sprite(sprite);
        image.color = color;
        return image;
    }

    private static Button MakeButton(string name, Transform parent, float x, float y, string label)
    {
        // Label, Image and Button share one object, so GetComponent<TMP_Text> on a button reads
        // its label.
        GameObject go = Text(name, parent, x, y, label).gameObject;
        go.AddComponent<Image>().sprite = new Sprite("Button");
        return go.AddComponent<Button>();
    }

    private static GameObject Tip(Button target, string text)
    {
        // The bubble is a child 80 units above its button and named after it: QuestionButton gets
        // QuestionButtonTip, which holds QuestionButtonTipText.
        GameObject bubble = Picture(target.name + "Tip", target.transform, 0, 80, "Bubble", Color.white).gameObject;
        Text(target.name + "TipText", bubble.transform, 0, 0, text);
        bubble.SetActive(false);
        // The bubble starts inactive. The shell's hover and leave reach it through this MouseOn's
        // BubbleAppear and BubbleDisappear.
        target.gameObject.AddComponent<MouseOn>().Bubble = bubble;
        return target.gameObject;
    }
}

/*
 * Localizes a fixed set of UI Text labels and a list of 24 achievement titles into one of nine
 * languages, with English used for any other SystemLanguage value. Awake takes the language from a
 * saved "Language" key through ES2, or from the device language, and then calls the parameterless
 * SetLanguage. That method refreshes the achievement list, loads a flag sprite, and writes both
 * text and font into every Text field. The SetLanguage(SystemLanguage) overload saves a new choice
 * before applying it, so the next Awake restores that choice. FindAllTextObjects fills the Text
 * fields by matching GameObject names, and GetAchievementName builds titles on demand from the
 * same Language field.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageScript : MonoBehaviour
{
    /// <summary>
    /// Current language. The switches in SetLanguage and GetAchievementName read it at call time.
    /// It can hold any SystemLanguage value, not only the nine with strings, because Awake and the
    /// overload store whatever they receive. A value with no case gets the English default branch,
    /// but the flag lookup still uses its raw name.
    /// </summary>
    public SystemLanguage Language;
    /// <summary>
    /// Font assigned to every label in the Dutch, German, French, Spanish and Italian branches and
    /// in the English default.
    /// </summary>
    public Font Geometric;
    /// <summary>
    /// Font assigned to every label in the Chinese, Japanese and Korean branches, so all three
    /// scripts are drawn with this one asset.
    /// </summary>
    public Font Japanese;

    /// <summary>
    /// Hidden in the inspector but still public, so Unity still serializes it. References set by
    /// FindAllTextObjects in the editor can therefore persist with the scene. SetLanguage writes to
    /// each of these twenty-three fields without a null check, so every one must hold a reference
    /// before Awake runs.
    /// </summary>
    [HideInInspector] public Text ChooseText;
    [HideInInspector] public Text StatisticsText;
    [HideInInspector] public Text HeartLevelStatText;
    [HideInInspector] public Text HeartsCollectedStatText;
    [HideInInspector] public Text ItemsCollectedStatText;
    [HideInInspector] public Text EggsCollectedStatText;
    [HideInInspector] public Text CollectionsCompletedStatText;
    [HideInInspector] public Text TrophiesCollectedStatText;
    [HideInInspector] public Text ClawGrabsStatText;
    [HideInInspector] public Text HeartsLeftText;
    [HideInInspector] public Text HeartLevelText;
    [HideInInspector] public Text EggReceiveText;
    [HideInInspector] public Text MoreFunText;
    [HideInInspector] public Text NotBoughtText;
    [HideInInspector] public Text BoughtText;
    [HideInInspector] public Text ChooseClawText;
    [HideInInspector] public Text ContactUsText;
    [HideInInspector] public Text NeedHelpText;
    [HideInInspector] public Text Tutorial1Text;
    [HideInInspector] public Text Tutorial2Text;
    [HideInInspector] public Text Tutorial3Text;
    [HideInInspector] public Text CollectionCompletedText;
    [HideInInspector] public Text RestorePurchaseText;
    /// <summary>
    /// SetLanguage replaces this Image's sprite with the flag for the current language. Unlike the
    /// Text fields, it is visible in the inspector and FindAllTextObjects never sets it.
    /// </summary>
    public Image FlagIcon;

    /// <summary>
    /// SetLanguage calls SetAchievementList on this object first. By then Language already holds
    /// the new value in both the Awake path and the overload path, so that call sees the updated
    /// language.
    /// </summary>
    public AchievementsList AchievementsList;

    /// <summary>
    /// Runs when the component initializes and applies a language at once, so the labels are
    /// localized before the first frame. It starts from the device language name, lets a saved
    /// choice override it, and validates the string before parsing. For example, a saved "German"
    /// passes IsDefined and becomes SystemLanguage.German. A saved "german" or "Klingon" fails the
    /// exact name check, so Language falls back to Application.systemLanguage.
    /// </summary>
    void Awake()
    {
        // The device language as its enum name, for example "French". It is used only when no
        // saved choice exists, and it always passes the IsDefined check below because it came from
        // the enum itself.
        string defaultlanguage = Application.systemLanguage.ToString();
        // Only SetLanguage(SystemLanguage) writes this key. A player who never picked a language
        // follows the device language on every launch, including after the device language
        // changes.
        if (ES2.Exists("Language"))
        {
            // The loaded string is only a candidate name at this point. It is not trusted until
            // the IsDefined check below accepts it.
            defaultlanguage = ES2.Load<string>("Language");
        }
        // With a string argument, IsDefined compares only member names, exactly and
        // case-sensitively. A stored numeric string such as "14" is rejected here rather than
        // parsed as a value, and any name that passes can be parsed without throwing.
        if (System.Enum.IsDefined(typeof(SystemLanguage), defaultlanguage))
        {
            // Default case-sensitive parse of a string that IsDefined has just accepted, so it
            // yields the matching member.
            Language = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), defaultlanguage);
        }
        else
        {
            // Fallback for a stored string that is not a member name. The rejected key stays saved
            // and is rejected again on every launch until the overload overwrites it.
            Language = Application.systemLanguage;
        }
        // Localizes immediately, with no lookup of the Text fields beforehand. The serialized
        // references must already be in place when this runs.
        SetLanguage();
    }

    /// <summary>
    /// Entry point for choosing a language. It saves the enum name under "Language", updates the
    /// field, then redraws everything. Because the save comes first, the choice survives a restart
    /// even if a later label assignment throws. If the save itself throws, Language is left
    /// unchanged. Passing the current language again still rewrites the key and redraws every
    /// label.
    /// </summary>
    public void SetLanguage(SystemLanguage language)
    {
        // Stored as the member name, for example "Italian", which is the form Awake checks with
        // IsDefined and parses back.
        ES2.Save(language.ToString(), "Language");
        // Must be assigned before the parameterless SetLanguage call, because that method reads
        // this field and takes no argument.
        Language = language;
        // Flag, achievement list and all labels are refreshed from the value just stored.
        SetLanguage();
    }

    /// <summary>
    /// Redraws from Language alone, so repeated calls with the same value produce the same labels.
    /// Every branch assigns all twenty-three labels and their fonts, so no label keeps text from
    /// the previous language. If a Text field is null, the method stops at that assignment with a
    /// NullReferenceException, and every label after it stays in the old language.
    /// </summary>
    public void SetLanguage()
    {
        // Runs before the flag and the labels. If this call throws, nothing else in the method
        // runs.
        AchievementsList.SetAchievementList();
        // The path is built from the raw enum name, so each SystemLanguage value needs its own
        // sprite, not only the nine with strings. For example, Swedish gives
        // "SPRITES/Languages/Swedish" while its labels come from the English branch.
        // Resources.Load returns null when no asset exists at the path, and the Image then has no
        // sprite.
        FlagIcon.sprite = Resources.Load<Sprite>("SPRITES/Languages/" + Language.ToString());
        // Only Chinese, Dutch, German, French, Spanish, Italian, Japanese and Korean have cases.
        // Every other value takes the English default, including ChineseSimplified and
        // ChineseTraditional, which are separate SystemLanguage members from Chinese.
        switch (Language)
        {
            // Chinese, Japanese and Korean use the Japanese font, and the other branches use
            // Geometric. Each label gets its font together with its text, so moving between the
            // two groups swaps the font as well as the words.
            case SystemLanguage.Chinese:
            {
                ChooseText.text = "选择你的机器！";
                ChooseText.font = Japanese;
                StatisticsText.text = "统计";
                StatisticsText.font = Japanese;
                HeartLevelStatText.text = "心脏水平";
                HeartLevelStatText.font = Japanese;
                HeartsCollectedStatText.text = "收集的心";
                HeartsCollectedStatText.font = Japanese;
                ItemsCollectedStatText.text = "收集的物品";
                ItemsCollectedStatText.font = Japanese;
                EggsCollectedStatText.text = "鸡蛋收集";
                EggsCollectedStatText.font = Japanese;
                CollectionsCompletedStatText.text = "收藏完成";
                CollectionsCompletedStatText.font = Japanese;
                TrophiesCollectedStatText.text = "收集奖杯";
                TrophiesCollectedStatText.font = Japanese;
                ClawGrabsStatText.text = "抓";
                ClawGrabsStatText.font = Japanese;
                // Much shorter than the English "Hearts left to next level:", as is the Korean
                // line. This class sets no count after the label.
                HeartsLeftText.text = "需要:";
                HeartsLeftText.font = Japanese;
                HeartLevelText.text = "心脏等级：";
                HeartLevelText.font = Japanese;
                // A \n inside these strings breaks the line in the Unity Text, so each branch
                // decides where the message splits. The Chinese and Japanese tutorial strings have
                // no \n and stay single lines, while the Latin-script and Korean tutorials split
                // in two.
                EggReceiveText.text = "恭喜！\n你刚赢了......";
                EggReceiveText.font = Japanese;
                MoreFunText.text = "更多乐趣！";
                MoreFunText.font = Japanese;
                // In the Chinese, Japanese and Korean branches this is a complete phrase. The
                // Latin-script branches end on words like "for only" or "für", and this class
                // fills in no amount after them.
                NotBoughtText.text = "移除广告";
                NotBoughtText.font = Japanese;
                BoughtText.text = "无广告。\n玩的开心！";
                BoughtText.font = Japanese;
                ChooseClawText.text = "选择你的爪子";
                ChooseClawText.font = Japanese;
                ContactUsText.text = "联系我们";
                ContactUsText.font = Japanese;
                NeedHelpText.text = "需要帮忙？";
                NeedHelpText.font = Japanese;
                Tutorial1Text.text = "使用此操纵杆移动爪！";
                Tutorial1Text.font = Japanese;
                Tutorial2Text.text = "按此处打开或关闭爪子！";
                Tutorial2Text.font = Japanese;
                Tutorial3Text.text = "在这里补充机器！";
                Tutorial3Text.font = Japanese;
                CollectionCompletedText.text = "收集完成";
                CollectionCompletedText.font = Japanese;
                RestorePurchaseText.text = "恢复";
                RestorePurchaseText.font = Japanese;
            }
                // The break follows the braced block, which only scopes its statements. Each case
                // still needs this break because C# does not allow falling through into the next
                // case.
                break;
            // Dutch through Italian share one shape: the same twenty-three labels in the same
            // order, each paired with Geometric.
            case SystemLanguage.Dutch:
            {
                ChooseText.text = "Kies Jouw Machine!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Statistieken";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Hart Level";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Harten Verzameld";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Items Verzameld";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Eieren Verzameld";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Collecties Voltooid";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trofeeën Verzameld";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Klauw Grepen";
                ClawGrabsStatText.font = Geometric;
                // The Latin-script versions of this label are far longer than the CJK ones; the
                // Spanish one runs to 45 characters. A Text sized for the English wording has to
                // hold these longer strings too.
                HeartsLeftText.text = "Harten nodig voor het volgende level:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Hart Level:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "Gefeliciteerd!\nJe hebt gewonnen...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "Meer Plezier!";
                MoreFunText.font = Geometric;
                NotBoughtText.text = "Verwijder advertenties voor maar";
                NotBoughtText.font = Geometric;
                BoughtText.text = "Het spel is nu advertentie vrij.\nVeel plezier!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Kies Jouw Klauw";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Neem contact met ons op";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "Hulp Nodig?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Gebruik de joystick\nom de klauw te bewegen!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Druk hier om de klauw\nte openen of sluiten!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "Hier kun je de\nmachine hervullen!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Collectie Voltooid";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Herstel Aankoop";
                RestorePurchaseText.font = Geometric;
            }
                break;
            // German follows the Dutch pattern exactly, so a label added to one Latin-script
            // branch needs the same pair of lines in each of the others.
            case SystemLanguage.German:
            {
                ChooseText.text = "Wähle deine Maschine!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Statistiken";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Herze Niveau";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Herzen Gesammelt";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Gesammelte Gegenstände";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Eier Gesammelt";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Sammlungen Abgeschlossen";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trophäen Gesammelt";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Klaue Greift";
                ClawGrabsStatText.font = Geometric;
                HeartsLeftText.text = "Herzen für das nächste Niveau benötigt:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Herze Niveau:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "Wunderbar!\nDu hast gerade gewonnen...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "Mehr Spaß!";
                MoreFunText.font = Geometric;
                NotBoughtText.text = "Entfernen Sie Anzeigen für";
                NotBoughtText.font = Geometric;
                // In every branch, BoughtText and EggReceiveText hold two lines separated by \n,
                // so their Text components need room for two lines in all languages.
                BoughtText.text = "Ihr Spiel ist jetzt werbefrei.\nDas Spiel genießen!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Wähle deine Klaue";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Kontaktiere Uns";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "Brauche Hilfe?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Verwenden Sie diesen Joystick\num die Klaue zu bewegen!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Hier drücken, um die Klaue\nzu öffnen oder zu schließen!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "Sie können Ihre Maschine\nhier nachfüllen!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Sammlung Abgeschlossen";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Kauf Wiederherstellen";
                RestorePurchaseText.font = Geometric;
            }
                break;
            case SystemLanguage.French:
            {
                ChooseText.text = "Choisissez Votre Machine!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Statistiques";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Niveau de Coeur";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Coeurs Recueillis";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Articles Collectés";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Oeufs collectés";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Collections Terminées";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trophées Recueillis";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Fermetures à griffes";
                ClawGrabsStatText.font = Geometric;
                HeartsLeftText.text = "Coeurs nécessaires pour le prochain niveau:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Niveau de Coeur:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "Toutes nos félicitations!\nVous venez de gagner...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "Plus Amusant!";
                MoreFunText.font = Geometric;
                NotBoughtText.text = "Supprimer les annonces pour";
                NotBoughtText.font = Geometric;
                BoughtText.text = "Votre jeu est maintenant sans publicité.\nApprécier le jeu!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Choisissez Votre Griffe";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Contactez Nous";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "Besoin d'Aide Pour?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Utilisez ce joystick pour\ndéplacer la griffe!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Appuyez ici pour ouvrir\nou fermer la griffe!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "Vous pouvez remplir\nvotre machine ici!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Collection Terminée";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Restaurer l'achat";
                RestorePurchaseText.font = Geometric;
            }
                break;
            case SystemLanguage.Spanish:
            {
                ChooseText.text = "Elija Su Máquina!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Estadística";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Nivel Del Corazon";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Corazones Recogidos";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Artículos Recogidos";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Huevos Recogidos";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Colecciones Completadas";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trofeos Recogidos";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Cierres de Garra";
                ClawGrabsStatText.font = Geometric;
                HeartsLeftText.text = "Corazones necesarios para el siguiente nivel:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Nivel Del Corazon:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "¡Felicidades!\nAcabas de ganar...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "¡Más diversión!";
                MoreFunText.font = Geometric;
                NotBoughtText.text = "Eliminar anuncios por solo";
                NotBoughtText.font = Geometric;
                BoughtText.text = "Tu juego está ahora libre de anuncios.\n¡Disfruta el juego!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Elige Tu Garra";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Contáctenos";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "¿Necesitas ayuda?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Utiliza este joystick para\nmover la garra!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Presione aquí para abrir\n o cerrar la garra!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "¡Puedes recargar tu\nmáquina aquí!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Colección Completada";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Restaurar Compra";
                RestorePurchaseText.font = Geometric;
            }
                break;
            case SystemLanguage.Italian:
            {
                ChooseText.text = "Scegli la tua macchina!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Statistica";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Livello Cardiaco";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Cuori Raccolti";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Oggetti Raccolti";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Uova Raccolte";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Collezioni Completate";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trofei Raccolti";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Chiusure di Artigli";
                ClawGrabsStatText.font = Geometric;
                HeartsLeftText.text = "Cuori necessari per il livello successivo:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Livello Cardiaco:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "Complimenti!\nHai appena vinto...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "Più Divertimento!";
                MoreFunText.font = Geometric;
                NotBoughtText.text = "Rimuovi annunci per solo";
                NotBoughtText.font = Geometric;
                BoughtText.text = "Il tuo gioco è ora senza pubblicità.\nGoditi il gioco!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Scegli il yuo Artiglio";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Contattaci";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "Hai bisogno di aiuto?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Usa questo joystick per\nspostare l'artiglio!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Premi qui per aprire o\nchiudere l'artiglio!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "Puoi ricaricare la\ntua macchina qui!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Raccolta Completata";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Ripristinare acquisto";
                RestorePurchaseText.font = Geometric;
            }
                break;
            // Back to the Japanese font. Only the Chinese, Japanese and Korean cases use it.
            case SystemLanguage.Japanese:
            {
                ChooseText.text = "あなたのマシンを選択してください！";
                ChooseText.font = Japanese;
                StatisticsText.text = "統計";
                StatisticsText.font = Japanese;
                HeartLevelStatText.text = "心臓のレベル";
                HeartLevelStatText.font = Japanese;
                HeartsCollectedStatText.text = "収集された心";
                HeartsCollectedStatText.font = Japanese;
                ItemsCollectedStatText.text = "収集されるアイテム";
                ItemsCollectedStatText.font = Japanese;
                EggsCollectedStatText.text = "収集された卵";
                EggsCollectedStatText.font = Japanese;
                CollectionsCompletedStatText.text = "コレクションが完了しました";
                CollectionsCompletedStatText.font = Japanese;
                TrophiesCollectedStatText.text = "収集されたトロフィー";
                TrophiesCollectedStatText.font = Japanese;
                ClawGrabsStatText.text = "グリップ数";
                ClawGrabsStatText.font = Japanese;
                HeartsLeftText.text = "次のレベルに必要な心臓：";
                HeartsLeftText.font = Japanese;
                HeartLevelText.text = "心臓レベル：";
                HeartLevelText.font = Japanese;
                EggReceiveText.text = "おめでとう！\nあなたはちょうど勝った...";
                EggReceiveText.font = Japanese;
                MoreFunText.text = "もっと楽しく！";
                MoreFunText.font = Japanese;
                NotBoughtText.text = "広告を削除する";
                NotBoughtText.font = Japanese;
                BoughtText.text = "あなたのゲームは現在広告なしです。\nゲームをお楽しみください！";
                BoughtText.font = Japanese;
                ChooseClawText.text = "あなたのグラブを選択してください";
                ChooseClawText.font = Japanese;
                ContactUsText.text = "お問い合わせ";
                ContactUsText.font = Japanese;
                NeedHelpText.text = "助けが必要？";
                NeedHelpText.font = Japanese;
                Tutorial1Text.text = "このジョイスティックを使って移動してください！";
                Tutorial1Text.font = Japanese;
                Tutorial2Text.text = "ここをクリックして開くか閉じる！";
                Tutorial2Text.font = Japanese;
                Tutorial3Text.text = "あなたはここに補充することができます！";
                Tutorial3Text.font = Japanese;
                CollectionCompletedText.text = "コレクションが完了しました";
                CollectionCompletedText.font = Japanese;
                RestorePurchaseText.text = "購入商品を復元する";
                RestorePurchaseText.font = Japanese;
            }
                break;
            // Korean also uses the Japanese font, so that asset has to supply Hangul glyphs for
            // these labels to render.
            case SystemLanguage.Korean:
            {
                ChooseText.text = "귀하의 기기를 선택하십시오!";
                ChooseText.font = Japanese;
                StatisticsText.text = "통계";
                StatisticsText.font = Japanese;
                HeartLevelStatText.text = "심장 수준";
                HeartLevelStatText.font = Japanese;
                HeartsCollectedStatText.text = "수집 된 하트";
                HeartsCollectedStatText.font = Japanese;
                ItemsCollectedStatText.text = "수집 된 항목";
                ItemsCollectedStatText.font = Japanese;
                EggsCollectedStatText.text = "수집 된 계란";
                EggsCollectedStatText.font = Japanese;
                CollectionsCompletedStatText.text = "컬렉션 수";
                CollectionsCompletedStatText.font = Japanese;
                TrophiesCollectedStatText.text = "트로피 수";
                TrophiesCollectedStatText.font = Japanese;
                ClawGrabsStatText.text = "움켜 잡다";
                ClawGrabsStatText.font = Japanese;
                HeartsLeftText.text = "필요:";
                HeartsLeftText.font = Japanese;
                HeartLevelText.text = "심장 수준 :";
                HeartLevelText.font = Japanese;
                EggReceiveText.text = "축하해!\n너는 단지 이겼다...";
                EggReceiveText.font = Japanese;
                MoreFunText.text = "더 재미있는!";
                MoreFunText.font = Japanese;
                NotBoughtText.text = "광고를 제거하다";
                NotBoughtText.font = Japanese;
                BoughtText.text = "이제 게임에 광고가 없습니다.\n게임을 즐기십시오!";
                BoughtText.font = Japanese;
                ChooseClawText.text = "귀하의 잡아 선택";
                ChooseClawText.font = Japanese;
                ContactUsText.text = "문의하기";
                ContactUsText.font = Japanese;
                NeedHelpText.text = "도움이 필요하다?";
                NeedHelpText.font = Japanese;
                Tutorial1Text.text = "이 조이스틱을 사용하여\n클로를 움직이십시오!";
                Tutorial1Text.font = Japanese;
                Tutorial2Text.text = "클로를 열거 나 닫으려면\n여기를 누르십시오!";
                Tutorial2Text.font = Japanese;
                Tutorial3Text.text = "여기에 기계를 다시\n채울 수 있습니다!";
                Tutorial3Text.font = Japanese;
                CollectionCompletedText.text = "수금 완료";
                CollectionCompletedText.font = Japanese;
                RestorePurchaseText.text = "구매 복원";
                RestorePurchaseText.font = Japanese;
            }
                break;
            // Reached by English and by every SystemLanguage member without its own case,
            // including Unknown. When the device language has no translation, Awake's result ends
            // up here.
            default:
            {
                // These English strings are the reference set. Every other branch assigns the same
                // twenty-three fields in the same order.
                ChooseText.text = "Choose Your Machine!";
                ChooseText.font = Geometric;
                StatisticsText.text = "Statistics";
                StatisticsText.font = Geometric;
                HeartLevelStatText.text = "Heart Level";
                HeartLevelStatText.font = Geometric;
                HeartsCollectedStatText.text = "Hearts Collected";
                HeartsCollectedStatText.font = Geometric;
                ItemsCollectedStatText.text = "Items Collected";
                ItemsCollectedStatText.font = Geometric;
                EggsCollectedStatText.text = "Eggs Collected";
                EggsCollectedStatText.font = Geometric;
                CollectionsCompletedStatText.text = "Collections Completed";
                CollectionsCompletedStatText.font = Geometric;
                TrophiesCollectedStatText.text = "Trophies Collected";
                TrophiesCollectedStatText.font = Geometric;
                ClawGrabsStatText.text = "Claw Grabs";
                ClawGrabsStatText.font = Geometric;
                HeartsLeftText.text = "Hearts left to next level:";
                HeartsLeftText.font = Geometric;
                HeartLevelText.text = "Heart Level:";
                HeartLevelText.font = Geometric;
                EggReceiveText.text = "Congratulations!\nYou've just won...";
                EggReceiveText.font = Geometric;
                MoreFunText.text = "More Fun!";
                MoreFunText.font = Geometric;
                // Ends in "for only" with no amount. No price is filled in by this class.
                NotBoughtText.text = "Remove Ads for only";
                NotBoughtText.font = Geometric;
                BoughtText.text = "Your game is now ad free.\nEnjoy the game!";
                BoughtText.font = Geometric;
                ChooseClawText.text = "Choose Your Claw";
                ChooseClawText.font = Geometric;
                ContactUsText.text = "Contact Us";
                ContactUsText.font = Geometric;
                NeedHelpText.text = "Need Help?";
                NeedHelpText.font = Geometric;
                Tutorial1Text.text = "Use this joystick\nto move the claw!";
                Tutorial1Text.font = Geometric;
                Tutorial2Text.text = "Press here to open\nor close the claw!";
                Tutorial2Text.font = Geometric;
                Tutorial3Text.text = "You can refill your\nmachine here!";
                Tutorial3Text.font = Geometric;
                CollectionCompletedText.text = "Collection Completed";
                CollectionCompletedText.font = Geometric;
                RestorePurchaseText.text = "Restore Purchase";
                RestorePurchaseText.font = Geometric;
            }
                break;
        }
    }

    /// <summary>
    /// Rebinds the twenty-three Text fields by exact, case-sensitive GameObject name.
    /// Resources.FindObjectsOfTypeAll also returns inactive objects and loaded assets such as
    /// prefabs, so hidden panels are found, but a prefab with a matching name can be bound as well.
    /// A field whose name is absent keeps its previous reference. Nothing here calls SetLanguage,
    /// so the labels are not re-localized until it runs.
    /// </summary>
    public void FindAllTextObjects()
    {
        // The order of this array is not specified. When two objects share a name, the later one
        // wins: two objects named "BoughtText" leave BoughtText pointing at whichever comes last.
        Text[] textObjects = Resources.FindObjectsOfTypeAll<Text>();
        for (int i = 0; i < textObjects.Length; i++)
        {
            // Objects whose names have no case are skipped. FlagIcon is an Image, not a Text, so
            // it is never set here.
            switch (textObjects[i].gameObject.name)
            {
                // Each case string equals the field it fills, so renaming a GameObject in the
                // scene leaves its field unbound by this method.
                case "ChooseText":
                    ChooseText = textObjects[i];
                    break;
                case "StatisticsText":
                    StatisticsText = textObjects[i];
                    break;
                case "HeartLevelStatText":
                    HeartLevelStatText = textObjects[i];
                    break;
                case "HeartsCollectedStatText":
                    HeartsCollectedStatText = textObjects[i];
                    break;
                case "ItemsCollectedStatText":
                    ItemsCollectedStatText = textObjects[i];
                    break;
                case "EggsCollectedStatText":
                    EggsCollectedStatText = textObjects[i];
                    break;
                case "CollectionsCompletedStatText":
                    CollectionsCompletedStatText = textObjects[i];
                    break;
                case "TrophiesCollectedStatText":
                    TrophiesCollectedStatText = textObjects[i];
                    break;
                case "ClawGrabsStatText":
                    ClawGrabsStatText = textObjects[i];
                    break;
                case "HeartsLeftText":
                    HeartsLeftText = textObjects[i];
                    break;
                case "HeartLevelText":
                    HeartLevelText = textObjects[i];
                    break;
                case "EggReceiveText":
                    EggReceiveText = textObjects[i];
                    break;
                case "MoreFunText":
                    MoreFunText = textObjects[i];
                    break;
                case "NotBoughtText":
                    NotBoughtText = textObjects[i];
                    break;
                case "BoughtText":
                    BoughtText = textObjects[i];
                    break;
                case "ChooseClawText":
                    ChooseClawText = textObjects[i];
                    break;
                case "ContactUsText":
                    ContactUsText = textObjects[i];
                    break;
                case "NeedHelpText":
                    NeedHelpText = textObjects[i];
                    break;
                // The tutorial labels are found even while their objects are inactive, because
                // FindObjectsOfTypeAll includes inactive objects.
                case "Tutorial1Text":
                    Tutorial1Text = textObjects[i];
                    break;
                case "Tutorial2Text":
                    Tutorial2Text = textObjects[i];
                    break;
                case "Tutorial3Text":
                    Tutorial3Text = textObjects[i];
                    break;
                case "CollectionCompletedText":
                    CollectionCompletedText = textObjects[i];
                    break;
                case "RestorePurchaseText":
                    RestorePurchaseText = textObjects[i];
                    break;
            }
        }
    }

    /// <summary>
    /// Builds a new array of titles for the current Language on each call. Callers may keep or
    /// change the array without affecting later calls, and they must call again after a language
    /// change to get new titles. It reads no Text field, so it works before FindAllTextObjects or
    /// SetLanguage has run.
    /// </summary>
    public string[] GetAchievementName()
    {
        // The size 24 is fixed, and every branch below writes all indices 0 to 23, so no entry is
        // left null. A title added only to the default branch would be null in the eight other
        // languages.
        string[] achievement = new string[24];
        // Same cases as SetLanguage, so a language gets translated titles exactly when it gets
        // translated labels. Any other value returns the English titles.
        switch (Language)
        {
            case SystemLanguage.Chinese:
            {
                // Indices 0 to 8 are heart totals in rising order: 100, 500, 1000, 2000, 4000,
                // 8000, 16000, 30000 and 50000. The figures are literal text in each branch, so
                // changing one means editing it in all nine.
                achievement[0] = "赚100心";
                achievement[1] = "赚500心";
                achievement[2] = "赚1000心";
                achievement[3] = "赚2000心";
                achievement[4] = "赚4000心";
                achievement[5] = "赚8000心";
                achievement[6] = "赚16000心";
                achievement[7] = "赚30000心";
                achievement[8] = "赚50000心";
                // Indices 9 to 13 count completed collections (1, 5, 10, 15, 20), and indices 14
                // to 18 repeat those counts for full completion. Index 19 names the Minibear
                // collection, which keeps the word Minibear untranslated in every branch.
                achievement[9] = "完成1个收藏";
                achievement[10] = "完成5个收藏";
                achievement[11] = "完成10个收藏";
                achievement[12] = "完成15个收藏";
                achievement[13] = "完成20个收藏";
                achievement[14] = "全部完成1个收藏";
                achievement[15] = "全部完成5个收藏";
                achievement[16] = "全部完成10个收藏";
                achievement[17] = "全部完成15个收藏";
                achievement[18] = "全部完成20个收藏";
                achievement[19] = "完成Minibear系列";
                // Indices 20 to 23 are, in order in every language: a new claw, four claws, a new
                // machine and all trophies.
                achievement[20] = "一个新的爪子";
                achievement[21] = "四爪";
                achievement[22] = "一台新机器";
                achievement[23] = "收集所有奖杯";
            }
                break;
            case SystemLanguage.Dutch:
            {
                achievement[0] = "Verdien 100 Harten";
                achievement[1] = "Verdien 500 Harten";
                achievement[2] = "Verdien 1000 Harten";
                achievement[3] = "Verdien 2000 Harten";
                achievement[4] = "Verdien 4000 Harten";
                achievement[5] = "Verdien 8000 Harten";
                achievement[6] = "Verdien 16000 Harten";
                achievement[7] = "Verdien 30000 Harten";
                achievement[8] = "Verdien 50000 Harten";
                achievement[9] = "Voltooi 1 Collectie";
                achievement[10] = "Voltooi 5 Collecties";
                achievement[11] = "Voltooi 10 Collecties";
                achievement[12] = "Voltooi 15 Collecties";
                achievement[13] = "Voltooi 20 Collecties";
                achievement[14] = "Voltooi 1 Collectie Volledig";
                achievement[15] = "Voltooi 5 Collecties Volledig";
                achievement[16] = "Voltooi 10 Collecties Volledig";
                achievement[17] = "Voltooi 15 Collecties Volledig";
                achievement[18] = "Voltooi 20 Collecties Volledig";
                achievement[19] = "Voltooi Minibear Collectie";
                achievement[20] = "Een nieuwe klauw";
                achievement[21] = "Vier klauwen";
                achievement[22] = "Een nieuwe machine";
                achievement[23] = "Alle trofeeen verzameld";
            }
                break;
            // German keeps the same index order as the other branches, so index 14 is the
            // single-collection full completion even though its wording differs from entries 15 to
            // 18.
            case SystemLanguage.German:
            {
                achievement[0] = "Verdiene 100 Herzen";
                achievement[1] = "Verdiene 500 Herzen";
                achievement[2] = "Verdiene 1000 Herzen";
                achievement[3] = "Verdiene 2000 Herzen";
                achievement[4] = "Verdiene 4000 Herzen";
                achievement[5] = "Verdiene 8000 Herzen";
                achievement[6] = "Verdiene 16000 Herzen";
                achievement[7] = "Verdiene 30000 Herzen";
                achievement[8] = "Verdiene 50000 Herzen";
                achievement[9] = "Schließe 1 Sammlung ab";
                achievement[10] = "Schließe 5 Sammlungen ab";
                achievement[11] = "Schließe 10 Sammlungen ab";
                achievement[12] = "Schließe 15 Sammlungen ab";
                achievement[13] = "Schließe 20 Sammlungen ab";
                achievement[14] = "Vollständige Fertigstellung einer Sammlung";
                achievement[15] = "Vollständige Fertigstellung von 5 Sammlungen.";
                achievement[16] = "Vollständige Fertigstellung von 10 Sammlungen.";
                achievement[17] = "Vollständige Fertigstellung von 15 Sammlungen.";
                achievement[18] = "Vollständige Fertigstellung von 20 Sammlungen.";
                achievement[19] = "Schließe Minibear Sammlung ab";
                achievement[20] = "Eine Neue Klaue";
                achievement[21] = "Vier Klauen";
                achievement[22] = "Eine Neue Maschine";
                achievement[23] = "Alle Trophaen gesammelt";
            }
                break;
            case SystemLanguage.French:
            {
                achievement[0] = "Gagner 100 Coeurs";
                achievement[1] = "Gagner 500 Coeurs";
                achievement[2] = "Gagner 1000 Coeurs";
                achievement[3] = "Gagner 2000 Coeurs";
                achievement[4] = "Gagner 4000 Coeurs";
                achievement[5] = "Gagner 8000 Coeurs";
                achievement[6] = "Gagner 16000 Coeurs";
                achievement[7] = "Gagner 30000 Coeurs";
                achievement[8] = "Gagner 50000 Coeurs";
                achievement[9] = "Complète 1 Collection";
                achievement[10] = "Complète 5 Collections";
                achievement[11] = "Complète 10 Collections";
                achievement[12] = "Complète 15 Collections";
                achievement[13] = "Complète 20 Collections";
                achievement[14] = "Achèvement complet de 1 collection";
                achievement[15] = "Achèvement complet de 5 collections";
                achievement[16] = "Achèvement complet de 10 collections";
                achievement[17] = "Achèvement complet de 15 collections";
                achievement[18] = "Achèvement complet de 20 collections";
                achievement[19] = "Collection complète Minibear";
                achievement[20] = "Une Nouvelle Griffe";
                achievement[21] = "Quatre Griffes";
                achievement[22] = "Une Nouvelle Machine";
                achievement[23] = "Recueilli Tous Les Trophées";
            }
                break;
            case SystemLanguage.Spanish:
            {
                achievement[0] = "Gana 100 Corazones";
                achievement[1] = "Gana 500 Corazones";
                achievement[2] = "Gana 1000 Corazones";
                achievement[3] = "Gana 2000 Corazones";
                achievement[4] = "Gana 4000 Corazones";
                achievement[5] = "Gana 8000 Corazones";
                achievement[6] = "Gana 16000 Corazones";
                achievement[7] = "Gana 30000 Corazones";
                achievement[8] = "Gana 50000 Corazones";
                achievement[9] = "Completa 1 Colección.";
                achievement[10] = "Completa 5 Colecciones";
                achievement[11] = "Completa 10 Colecciones";
                achievement[12] = "Completa 15 Colecciones";
                achievement[13] = "Completa 20 Colecciones";
                achievement[14] = "Finalización Completa de 1 Colección.";
                achievement[15] = "Finalización Completa de 5 Colecciones";
                achievement[16] = "Finalización Completa de 10 Colecciones";
                achievement[17] = "Finalización Completa de 15 Colecciones";
                achievement[18] = "Finalización Completa de 20 Colecciones";
                achievement[19] = "Colección Completa de Minibear";
                achievement[20] = "Una Nueva Garra";
                achievement[21] = "Cuatro Garras";
                achievement[22] = "Una Nueva Maquina";
                achievement[23] = "Recogidos Todos los Trofeos";
            }
                break;
            case SystemLanguage.Italian:
            {
                achievement[0] = "Guadagna 100 Cuori";
                achievement[1] = "Guadagna 500 Cuori";
                achievement[2] = "Guadagna 1000 Cuori";
                achievement[3] = "Guadagna 2000 Cuori";
                achievement[4] = "Guadagna 4000 Cuori";
                achievement[5] = "Guadagna 8000 Cuori";
                achievement[6] = "Guadagna 16000 Cuori";
                achievement[7] = "Guadagna 30000 Cuori";
                achievement[8] = "Guadagna 50000 Cuori";
                achievement[9] = "Completa 1 Collezione";
                achievement[10] = "Completa 5 Raccolte";
                achievement[11] = "Completa 10 Raccolte";
                achievement[12] = "Completa 15 Raccolte";
                achievement[13] = "Completa 20 Raccolte";
                achievement[14] = "Completamento Completo Di 1 Collezione.";
                achievement[15] = "Completamento Completo Di 5 Collezioni";
                achievement[16] = "Completamento Completo Di 10 Collezioni";
                achievement[17] = "Completamento Completo Di 15 Collezioni";
                achievement[18] = "Completamento Completo Di 20 Collezioni";
                achievement[19] = "Collezione Minibear Completa";
                achievement[20] = "Un Nuovo Artiglio";
                achievement[21] = "Quattro Artigli";
                achievement[22] = "Una Nuova Macchina";
                achievement[23] = "Raccolti Tutti i Trofei.";
            }
                break;
            // Japanese and Korean titles use Arabic numerals like the other branches, so the
            // thresholds read the same in every language.
            case SystemLanguage.Japanese:
            {
                achievement[0] = "100ハートを獲得";
                achievement[1] = "500ハートを獲得";
                achievement[2] = "1000ハートを獲得";
                achievement[3] = "2000ハートを獲得";
                achievement[4] = "4000ハートを獲得";
                achievement[5] = "8000ハートを獲得";
                achievement[6] = "16000ハートを獲得";
                achievement[7] = "30000ハートを獲得";
                achievement[8] = "50000ハートを獲得";
                achievement[9] = "1つのコレクションを完了";
                achievement[10] = "5つのコレクションを完了";
                achievement[11] = "10つのコレクションを完了";
                achievement[12] = "15つのコレクションを完了";
                achievement[13] = "20つのコレクションを完了";
                achievement[14] = "完全に1つのコレクションを完了";
                achievement[15] = "完全に5つのコレクションを完了";
                achievement[16] = "完全に10つのコレクションを完了";
                achievement[17] = "完全に15つのコレクションを完了";
                achievement[18] = "完全に20つのコレクションを完了";
                achievement[19] = "完全な Minibear コレクション";
                achievement[20] = "新しい爪";
                achievement[21] = "四つの爪";
                achievement[22] = "新しいマシン";
                achievement[23] = "すべてのトロフィーを集めました";
            }
                break;
            case SystemLanguage.Korean:
            {
                achievement[0] = "100 개의 하트 수집";
                achievement[1] = "500 개의 하트 수집";
                achievement[2] = "1000 개의 하트 수집";
                achievement[3] = "2000 개의 하트 수집";
                achievement[4] = "4000 개의 하트 수집";
                achievement[5] = "8000 개의 하트 수집";
                achievement[6] = "16000 개의 하트 수집";
                achievement[7] = "30000 개의 하트 수집";
                achievement[8] = "50000 개의 하트 수집";
                achievement[9] = "1 수집 완료";
                achievement[10] = "5 개 컬렉션 완료";
                achievement[11] = "10 개 컬렉션 완료";
                achievement[12] = "15 개 컬렉션 완료";
                achievement[13] = "20 개 컬렉션 완료";
                achievement[14] = "1 컬렉션의 전체 완료";
                achievement[15] = "5 개 컬렉션 완결";
                achievement[16] = "10 개 컬렉션 완결";
                achievement[17] = "15 개 컬렉션 완결";
                achievement[18] = "20 개 컬렉션 완결";
                achievement[19] = "완전 Minibear 컬렉션";
                achievement[20] = "새 발톱";
                achievement[21] = "네 발톱";
                achievement[22] = "새로운 기계";
                achievement[23] = "모든 트로피 수집";
            }
                break;
            // English titles, also returned for every language without its own case.
            default:
            {
                achievement[0] = "Earn 100 Hearts";
                achievement[1] = "Earn 500 Hearts";
                achievement[2] = "Earn 1000 Hearts";
                achievement[3] = "Earn 2000 Hearts";
                achievement[4] = "Earn 4000 Hearts";
                achievement[5] = "Earn 8000 Hearts";
                achievement[6] = "Earn 16000 Hearts";
                achievement[7] = "Earn 30000 Hearts";
                achievement[8] = "Earn 50000 Hearts";
                achievement[9] = "Complete 1 Collection";
                achievement[10] = "Complete 5 Collections";
                achievement[11] = "Complete 10 Collections";
                achievement[12] = "Complete 15 Collections";
                achievement[13] = "Complete 20 Collections";
                achievement[14] = "Full Completion Of 1 Collection";
                achievement[15] = "Full Completion Of 5 Collections";
                achievement[16] = "Full Completion Of 10 Collections";
                achievement[17] = "Full Completion Of 15 Collections";
                achievement[18] = "Full Completion Of 20 Collections";
                achievement[19] = "Complete Minibear Collection";
                achievement[20] = "A New Claw";
                achievement[21] = "Four Claws";
                achievement[22] = "A New Machine";
                achievement[23] = "Collected All Trophies";
            }
                break;
        }

        // Returns the new array. Nothing is cached on the component, so every call allocates
        // again.
        return achievement;
    }
}

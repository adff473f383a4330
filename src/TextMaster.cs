/*
 * Serves a fixed table of display strings in fifteen languages and a coupon-code check, both from
 * one scene object. Callers reach that object through getInstance, which finds it once and caches
 * it. GetText takes a TextCode and a DataMaster.LanguageType: an outer switch picks the text
 * block, an inner switch picks the language, and each branch returns a string literal. Every block
 * has a default branch for language values without their own case. IsSucceesCouponCheck copies
 * lines from the assigned text asset into a fixed array on its first call and afterwards only
 * scans that array for an exact match.
 */
using UnityEngine;
using System;

/// <summary>
/// As a MonoBehaviour it exists only as a component on a GameObject in a loaded scene. getInstance
/// can return it only while such a component is present. The public textAsset field is filled
/// through Unity's serialization, normally in the Inspector, not by code in this class.
/// </summary>
public class TextMaster : MonoBehaviour
{
    /// <summary>
    /// Keys for GetText. The members have no explicit values, so the compiler numbers them from 0
    /// in declaration order: AllClear is 0, ReviewPopupTitle 1, ReviewPopupText 2, and so on.
    /// Inserting a member anywhere but the end shifts the number of every member after it, which
    /// matters wherever these values are stored, compared or cast as integers. Each member declared
    /// here has a case in GetText. A new member added without a case makes GetText return
    /// string.Empty for it.
    /// </summary>
    public enum TextCode
    {
        /// <summary>
        /// As the first member AllClear has the value 0, which is also default(TextCode). A
        /// TextCode field or array slot that was never assigned therefore reads as AllClear, and
        /// GetText returns the congratulation text for it instead of an empty string.
        /// </summary>
        AllClear,        
        ReviewPopupTitle,
        ReviewPopupText,
        Restore,
        RemoveAds,
        NetworkError,
        PurchaseRestored,
        /// <summary>
        /// Like most keys here, this name only selects a block in GetText. The returned text comes
        /// solely from the literals in that block, so renaming the member changes nothing on
        /// screen, and editing the text needs no change here.
        /// </summary>
        ChallengeNewRecord,
        LoadData,
        Later,
        RateNow,
        MissionFailed,
        Quit,
        LoadSuccess,
        SaveSuccess,
        WelcomeBonus,
        QuitNow,
        WarningDeleteData,
        WarningSave,
        SaveTime,
        RankMode,
        TargetScore,
        NewChapterOpen,
        Next,
        NowLoading,
        Play,
        TitleText,
        /// <summary>
        /// Item names and item descriptions are separate members. ItemHammer pairs with
        /// ItemHammerText, ItemRainbow with ItemRainbowText, ItemColorLight with
        /// ItemColorLightText, and ItemBomb with ItemBombText. Each member has its own block in
        /// GetText, so adding an item takes two members and two blocks.
        /// </summary>
        ItemHammer,
        ItemRainbow,
        ItemColorLight,
        ItemBomb,
        ItemHammerText,
        ItemRainbowText,
        ItemColorLightText,
        ItemBombText,
        /// <summary>
        /// SelectItem, SelectBreakBall and SelectReplaceBall are three distinct keys, but their
        /// GetText blocks return identical text for every language. Rewording one of them leaves
        /// the other two unchanged unless they are edited as well.
        /// </summary>
        SelectItem,
        SelectBreakBall,
        SelectReplaceBall,
        NoConnectBall,
        NewItem,
        ConnectMore,
        LanguageSelect,
        Language,
        TimeMode,
        ChainMission,
        /// <summary>
        /// Tutorial1 to Tutorial34 are declared one after another, so their values are consecutive.
        /// Adding an integer n to Tutorial1 and casting back gives Tutorial(n+1) for n from 0 to
        /// 33. Tutorial35 is outside this run because it is declared after RankModeDesc5.
        /// </summary>
        Tutorial1,
        Tutorial2,
        Tutorial3,
        Tutorial4,
        Tutorial5,
        Tutorial6,
        Tutorial7,
        Tutorial8,
        Tutorial9,
        Tutorial10,
        Tutorial11,
        Tutorial12,
        Tutorial13,
        Tutorial14,
        Tutorial15,
        Tutorial16,
        Tutorial17,
        Tutorial18,
        Tutorial19,
        Tutorial20,
        Tutorial21,
        Tutorial22,
        Tutorial23,
        Tutorial24,
        Tutorial25,
        Tutorial26,
        Tutorial27,
        Tutorial28,
        Tutorial29,
        Tutorial30,
        Tutorial31,
        Tutorial32,
        Tutorial33,
        Tutorial34,
        /// <summary>
        /// TutorialTitle1 to TutorialTitle5 follow directly after Tutorial34, so their values
        /// continue that numbering without a gap.
        /// </summary>
        TutorialTitle1,
        TutorialTitle2,
        TutorialTitle3,
        TutorialTitle4,
        TutorialTitle5,
        /// <summary>
        /// ItemBombM and ItemBombMText are declared after the tutorial members, not next to the
        /// other item members. They therefore fall outside the numeric range from ItemHammer to
        /// ItemBombText.
        /// </summary>
        ItemBombM,
        ItemBombMText,
        /// <summary>
        /// In GetText this key has distinct literals for only five languages. Every other language
        /// case returns the English sentence directly, not through the default branch.
        /// </summary>
        RewardStep,
        ItemShuffle,
        ItemShuffleText,
        /// <summary>
        /// RankModeDesc1 to RankModeDesc5 are consecutive. In GetText, 1 and 3 return the same
        /// texts, 2 and 4 return the same texts, and 5 differs from both pairs.
        /// </summary>
        RankModeDesc1,
        RankModeDesc2,
        RankModeDesc3,
        RankModeDesc4,
        RankModeDesc5,
        /// <summary>
        /// Declared last, so its value is one past RankModeDesc5, not one past Tutorial34.
        /// Appending at the end keeps every earlier member's value unchanged.
        /// </summary>
        Tutorial35,
    }

    /// <summary>
    /// Cached result of the scene search. Being static, it is shared by every caller and every
    /// TextMaster component. It is written only by the getInstance getter.
    /// </summary>
    private static TextMaster instance;
    /// <summary>
    /// Lazy singleton accessor. It returns the cached component and searches the loaded scenes only
    /// when the cache is empty. It never creates a TextMaster, so with none present it returns null
    /// and the caller has to handle that.
    /// </summary>
    public static TextMaster getInstance
    {
      get
      {
        // Unity overloads == for UnityEngine.Object, so this test is also true when the cached
        // component has been destroyed, for example by a scene unload. A fresh search then runs
        // instead of returning the destroyed reference.
        if (instance == null)
        {
          // FindObjectOfType scans the active loaded objects and returns one match or null. The
          // scan is comparatively costly, which is why the result is cached. With several
          // TextMaster components, this code does not control which one is returned. A null result
          // is stored as is, so every later call searches again until a component exists.
          instance = FindObjectOfType(typeof(TextMaster)) as TextMaster;
        }
        return instance;
      }
    }

    /// <summary>
    /// Looks up one display string by key and language. Example: GetText(TextCode.Later,
    /// DataMaster.LanguageType.German) enters the Later block, then its German case, and returns
    /// "Später". Every result is a literal, so the call needs no loaded asset, and nothing read
    /// from the instance affects the result. lang only chooses a branch and is never inserted into
    /// the text, and no block takes a number or name to format in.
    /// </summary>
    public string GetText(TextCode code, DataMaster.LanguageType lang)
    {

        // Each case section below ends in an inner switch whose every branch, default included,
        // returns. Control therefore never reaches the end of a section, which is why C# accepts
        // the sections without break statements. A new inner branch that does not return would
        // fail to compile until it gets a return or break.
        switch (code)
        {

            // The English case and default return the same sentence, so any language value without
            // its own case here gets the English congratulation.
            case TextCode.AllClear:
                {

                    // This is the pattern of every block: fifteen named LanguageType labels, then
                    // default. Only a lang value matching none of the fifteen labels reaches
                    // default. In all but two blocks, default repeats the English literal. The
                    // exceptions are NowLoading and ItemRainbowText.
                    switch (lang)
                    {
                        // English is listed first in each block, but label order does not affect
                        // matching. A switch on an enum value goes to the label equal to it,
                        // wherever that label is placed.
                        case DataMaster.LanguageType.English: return "Congratulations! You cleared all stages!";
                        case DataMaster.LanguageType.Korean: return "축하합니다, 모든 스테이지를 클리어하셨습니다!";
                        case DataMaster.LanguageType.ChineseSm: return "恭喜！已完成所有关卡！";
                        case DataMaster.LanguageType.ChineseTr: return "恭喜！已完成所有關卡！";
                        case DataMaster.LanguageType.Japanese: return "おめでとう！全ステージをクリアしたよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Enhorabuena! ¡Has superado todas las fases!";
                        case DataMaster.LanguageType.Portuguese: return "Parabéns! Passou todos os níveis!";
                        case DataMaster.LanguageType.Russian: return "Поздравляем! Все уровни пройдены!";
                        case DataMaster.LanguageType.Italian: return "Complimenti! Hai superato tutti i livelli!";
                        case DataMaster.LanguageType.German: return "Glückwunsch! Du hast alle Level geschafft!";
                        case DataMaster.LanguageType.French: return "Bravo! Vous avez terminé tous les niveaux!";
                        case DataMaster.LanguageType.Indonesian: return "Selamat! Kau menyelesaikan semua level!";
                        case DataMaster.LanguageType.Thai: return "ยินดีด้วย! คุณเคลียร์ด่านได้หมดแล้ว!";
                        case DataMaster.LanguageType.Arabic: return "تهانينا! لقد تخطيت كافة المراحل!";
                        case DataMaster.LanguageType.Vietnamese: return "Chúc mừng! Bạn đã hoàn thành tất cả các màn chơi!";
                        // Fallback for lang values without a case. It returns English text, not an
                        // empty string, so the caller still receives something it can display.
                        default: return "Congratulations! You cleared all stages!";
                    }

                }

            // English and default both return "Are you having fun?". Several cases use full-width
            // question marks, as in the ChineseSm, ChineseTr and Japanese texts. Strings are
            // returned exactly as written, so the displayed punctuation differs by language.
            case TextCode.ReviewPopupTitle:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Are you having fun?";
                        case DataMaster.LanguageType.Korean: return "재미있으세요?";
                        case DataMaster.LanguageType.ChineseSm: return "玩得开心吗？";
                        case DataMaster.LanguageType.ChineseTr: return "玩得開心嗎？";
                        case DataMaster.LanguageType.Japanese: return "お楽しみいただけましたか？";
                        case DataMaster.LanguageType.Spanish: return "¿Te lo estás pasando bien?";
                        case DataMaster.LanguageType.Portuguese: return "Está a divertir-se?";
                        case DataMaster.LanguageType.Russian: return "Нравится игра?";
                        case DataMaster.LanguageType.Italian: return "Ti stai divertendo?";
                        case DataMaster.LanguageType.German: return "Gefällt dir das Spiel?";
                        case DataMaster.LanguageType.French: return "Vous vous amusez?";
                        case DataMaster.LanguageType.Indonesian: return "Apakah kamu bersenang-senang?";
                        case DataMaster.LanguageType.Thai: return "คุณเล่นเกมสนุกไหม";
                        case DataMaster.LanguageType.Arabic: return "هل تستمتع؟";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có thấy vui khi chơi không?";
                        default: return "Are you having fun?";
                    }

                }

            // Several cases keep the Latin-script name Spookiz inside text in another script, such
            // as the Russian, Thai and Arabic ones. Whatever renders this string needs glyphs for
            // both scripts in the same line.
            case TextCode.ReviewPopupText:
                {
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Please support Spookiz.";
                        case DataMaster.LanguageType.Korean: return "스푸키즈에게 힘을주세요.";
                        case DataMaster.LanguageType.ChineseSm: return "给妖怪们一份助力吧。";
                        case DataMaster.LanguageType.ChineseTr: return "給妖怪們一些力量吧。";
                        case DataMaster.LanguageType.Japanese: return "スプーキッズにご協力ください。";
                        case DataMaster.LanguageType.Spanish: return "Ayuda a Spookiz.";
                        case DataMaster.LanguageType.Portuguese: return "Suporte o Spookiz.";
                        case DataMaster.LanguageType.Russian: return "Поддержи Spookiz.";
                        case DataMaster.LanguageType.Italian: return "Dai il tuo supporto a Spookiz.";
                        case DataMaster.LanguageType.German: return "Bitte unterstütze Spookiz.";
                        case DataMaster.LanguageType.French: return "Soutenez Spookiz!";
                        case DataMaster.LanguageType.Indonesian: return "Mohon dukung Spookiz.";
                        case DataMaster.LanguageType.Thai: return "โปรดสนับสนุน Spookiz";
                        case DataMaster.LanguageType.Arabic: return "يُرجى دعم Spookiz.";
                        case DataMaster.LanguageType.Vietnamese: return "Vui lòng hỗ trợ Spookiz.";
                        default: return "Please support Spookiz.";
                    }
                }

            // Supplies a label only; nothing here performs a restore. The Spanish and Portuguese
            // cases return the same literal. The Vietnamese literal ends with a period where the
            // English one does not.
            case TextCode.Restore:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Restore Purchases";
                        case DataMaster.LanguageType.Korean: return "구매복원";
                        case DataMaster.LanguageType.ChineseSm: return "购买恢复";
                        case DataMaster.LanguageType.ChineseTr: return "購買恢復";
                        case DataMaster.LanguageType.Japanese: return "購入復元";
                        case DataMaster.LanguageType.Spanish: return "Restaurar compras";
                        case DataMaster.LanguageType.Portuguese: return "Restaurar compras";
                        case DataMaster.LanguageType.Russian: return "Восстановить покупки";
                        case DataMaster.LanguageType.Italian: return "Ripristina acquisti";
                        case DataMaster.LanguageType.German: return "Käufe wiederherstellen";
                        case DataMaster.LanguageType.French: return "Restaurer les achats";
                        case DataMaster.LanguageType.Indonesian: return "Pulihkan Pembelian";
                        // The Thai literal is returned exactly as stored. Any change to its
                        // wording has to be made in this literal, because no other source feeds
                        // this case.
                        case DataMaster.LanguageType.Thai: return "คืนค่ารายการที่ซื้อรซื้อ";
                        case DataMaster.LanguageType.Arabic: return "استعادة الشراء";
                        case DataMaster.LanguageType.Vietnamese: return "Khôi phục giao dịch mua.";
                        default: return "Restore Purchases";
                    }

                }

            // Text only, like Restore. The Vietnamese case is the only one in this block whose
            // literal ends with a period.
            case TextCode.RemoveAds:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Remove Ads";
                        case DataMaster.LanguageType.Korean: return "광고제거";
                        case DataMaster.LanguageType.ChineseSm: return "删除广告";
                        case DataMaster.LanguageType.ChineseTr: return "刪除廣告";
                        case DataMaster.LanguageType.Japanese: return "広告ブロック";
                        case DataMaster.LanguageType.Spanish: return "Eliminar anuncios";
                        case DataMaster.LanguageType.Portuguese: return "Remover anúncios";
                        case DataMaster.LanguageType.Russian: return "Убрать рекламу";
                        case DataMaster.LanguageType.Italian: return "Rimuovi pubblicità";
                        case DataMaster.LanguageType.German: return "Werbung entfernen";
                        case DataMaster.LanguageType.French: return "Supprimer les pubs";
                        case DataMaster.LanguageType.Indonesian: return "Hilangkan Iklan";
                        case DataMaster.LanguageType.Thai: return "นำโฆษณาออก";
                        case DataMaster.LanguageType.Arabic: return "حذف الإعلانات";
                        case DataMaster.LanguageType.Vietnamese: return "Loại bỏ quảng cáo.";
                        default: return "Remove Ads";
                    }

                }

            // English and default return "Not connected to the network.". The block receives
            // nothing but lang, so the text cannot include any error detail; a caller wanting one
            // must add it separately.
            case TextCode.NetworkError:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Not connected to the network.";
                        case DataMaster.LanguageType.Korean: return "네트워크에 연결되지 않았습니다";
                        case DataMaster.LanguageType.ChineseSm: return "未连接网络。";
                        case DataMaster.LanguageType.ChineseTr: return "未連接網絡。";
                        case DataMaster.LanguageType.Japanese: return "ネットワークに接続していません。";
                        case DataMaster.LanguageType.Spanish: return "No estás conectado a la red.";
                        case DataMaster.LanguageType.Portuguese: return "Não está ligado à rede.";
                        case DataMaster.LanguageType.Russian: return "Нет подключения к сети.";
                        case DataMaster.LanguageType.Italian: return "Connessione alla rete assente.";
                        case DataMaster.LanguageType.German: return "Keine Verbindung zum Netzwerk.";
                        case DataMaster.LanguageType.French: return "Aucune connexion réseau.";
                        case DataMaster.LanguageType.Indonesian: return "Tidak tersambung ke jaringan.";
                        case DataMaster.LanguageType.Thai: return "ไม่มีการเชื่อมต่อกับเครือข่าย";
                        case DataMaster.LanguageType.Arabic: return "غير متصل بالشبكة.";
                        case DataMaster.LanguageType.Vietnamese: return "Chưa kết nối với mạng.";
                        default: return "Not connected to the network.";
                    }

                }

            // Every case in this block ends with an exclamation mark, and the ChineseSm, ChineseTr
            // and Japanese cases use the full-width form.
            case TextCode.PurchaseRestored:
                {
                   
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Your purchases were restored!";
                        case DataMaster.LanguageType.Korean: return "구매가 복구 되었습니다!";
                        case DataMaster.LanguageType.ChineseSm: return "购买已恢复！";
                        case DataMaster.LanguageType.ChineseTr: return "購買已恢復！";
                        case DataMaster.LanguageType.Japanese: return "購入が復元されました！";
                        case DataMaster.LanguageType.Spanish: return "¡Tus compras se han restaurado!";
                        case DataMaster.LanguageType.Portuguese: return "As suas compras foram restauradas!";
                        case DataMaster.LanguageType.Russian: return "Покупки восстановлены!";
                        case DataMaster.LanguageType.Italian: return "I tuoi acquisti sono stati ripristinati!";
                        case DataMaster.LanguageType.German: return "Deine Käufe wurden wiederhergestellt!";
                        case DataMaster.LanguageType.French: return "Vos achats ont été restaurés!";
                        case DataMaster.LanguageType.Indonesian: return "Pembelian kamu telah dipulihkan!";
                        case DataMaster.LanguageType.Thai: return "เรียกคืนรายการที่ซื้อของคุณแล้ว!";
                        case DataMaster.LanguageType.Arabic: return "سيتم استعادة مشترياتك!";
                        case DataMaster.LanguageType.Vietnamese: return "Giao dịch mua của bạn đã được khôi phục!";
                        default: return "Your purchases were restored!";
                    }

                }

            // The text carries no number. A caller that shows the actual record value has to
            // combine it with this string.
            case TextCode.ChallengeNewRecord:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Try to get a new record!";
                        case DataMaster.LanguageType.Korean: return "새로운 기록에 도전해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "挑战新的纪录！";
                        case DataMaster.LanguageType.ChineseTr: return "挑戰新的紀錄！";
                        case DataMaster.LanguageType.Japanese: return "新たな記録に挑戦しよう！";
                        case DataMaster.LanguageType.Spanish: return "¡Intenta batir un nuevo récord!";
                        case DataMaster.LanguageType.Portuguese: return "Tente atingir um novo recorde!";
                        case DataMaster.LanguageType.Russian: return "Попробуй поставить новый рекорд!";
                        case DataMaster.LanguageType.Italian: return "Prova a stabilire un nuovo record!";
                        case DataMaster.LanguageType.German: return "Versuche, einen neuen Rekord aufzustellen!";
                        case DataMaster.LanguageType.French: return "Essayez de battre votre record!";
                        case DataMaster.LanguageType.Indonesian: return "Cobalah untuk mendapatkan rekor baru!";
                        case DataMaster.LanguageType.Thai: return "ลองทำลายสถิติ!";
                        case DataMaster.LanguageType.Arabic: return "حاول تحقيق رقم قياسي جديد!";
                        case DataMaster.LanguageType.Vietnamese: return "Cố gắng tạo ra một kỷ lục mới!";
                        default: return "Try to get a new record!";
                    }

                }

            // Each case is phrased as a question. The block supplies only the question text, with
            // no answer labels.
            case TextCode.LoadData:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Do you want to load the saved data?";
                        case DataMaster.LanguageType.Korean: return "저장된 데이터를 불러오겠습니까?";
                        case DataMaster.LanguageType.ChineseSm: return "是否加载保存的数据？";
                        case DataMaster.LanguageType.ChineseTr: return "是否載入儲存的數據？";
                        case DataMaster.LanguageType.Japanese: return "セーブデータをロードしますか？";
                        case DataMaster.LanguageType.Spanish: return "¿Quieres cargar los datos guardados?";
                        case DataMaster.LanguageType.Portuguese: return "Deseja carregar os dados guardados?";
                        case DataMaster.LanguageType.Russian: return "Хочешь загрузить сохраненные данные?";
                        case DataMaster.LanguageType.Italian: return "Vuoi caricare i dati salvati?";
                        case DataMaster.LanguageType.German: return "Möchtest du die gespeicherten Daten laden?";
                        case DataMaster.LanguageType.French: return "Voulez-vous charger les données sauvegardées?";
                        case DataMaster.LanguageType.Indonesian: return "Apakah kamu ingin memuat data yang disimpan?";
                        case DataMaster.LanguageType.Thai: return "คุณต้องการโหลดข้อมูลที่บันทึกไว้หรือไม่";
                        case DataMaster.LanguageType.Arabic: return "هل تريد إعادة تحميل البيانات المحفوظة؟";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có muốn tải dữ liệu đã lưu không?";
                        default: return "Do you want to load the saved data?";
                    }

                }

            // A short word in every language. English and default are both "Later".
            case TextCode.Later:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Later";
                        case DataMaster.LanguageType.Korean: return "나중에요";
                        case DataMaster.LanguageType.ChineseSm: return "下次再说";
                        case DataMaster.LanguageType.ChineseTr: return "下次再說";
                        case DataMaster.LanguageType.Japanese: return "あとで";
                        case DataMaster.LanguageType.Spanish: return "Más tarde";
                        case DataMaster.LanguageType.Portuguese: return "Mais tarde";
                        case DataMaster.LanguageType.Russian: return "Позже";
                        case DataMaster.LanguageType.Italian: return "Più tardi";
                        case DataMaster.LanguageType.German: return "Später";
                        case DataMaster.LanguageType.French: return "Plus tard";
                        case DataMaster.LanguageType.Indonesian: return "Nanti";
                        case DataMaster.LanguageType.Thai: return "ภายหลัง";
                        case DataMaster.LanguageType.Arabic: return "لاحقًا";
                        case DataMaster.LanguageType.Vietnamese: return "Để sau";
                        default: return "Later";
                    }

                }

            // English and default return the single word "Now", while several other cases are
            // longer phrases. The returned length therefore varies a lot by language, and a layout
            // sized for the English word may be too small for them.
            case TextCode.RateNow:
                {
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Now";
                        case DataMaster.LanguageType.Korean: return "지금 할게요";
                        case DataMaster.LanguageType.ChineseSm: return "现在就去";
                        case DataMaster.LanguageType.ChineseTr: return "現在就去";
                        case DataMaster.LanguageType.Japanese: return "今すぐ";
                        case DataMaster.LanguageType.Spanish: return "Ahora";
                        case DataMaster.LanguageType.Portuguese: return "Agora";
                        case DataMaster.LanguageType.Russian: return "Загрузить";
                        case DataMaster.LanguageType.Italian: return "Ora";
                        case DataMaster.LanguageType.German: return "Jetzt";
                        case DataMaster.LanguageType.French: return "Maintenant";
                        case DataMaster.LanguageType.Indonesian: return "Sekarang";
                        case DataMaster.LanguageType.Thai: return "ตอนนี้";
                        case DataMaster.LanguageType.Arabic: return "الآن";
                        case DataMaster.LanguageType.Vietnamese: return "Bây giờ";
                        default: return "Now";
                    }

                }

            // No case in this block ends with punctuation, unlike the sentence-style keys around
            // it.
            case TextCode.MissionFailed:
                {
                   
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Mission failed";
                        case DataMaster.LanguageType.Korean: return "미션 실패";
                        case DataMaster.LanguageType.ChineseSm: return "任务失败";
                        case DataMaster.LanguageType.ChineseTr: return "任務失敗";
                        case DataMaster.LanguageType.Japanese: return "ミッション失敗";
                        case DataMaster.LanguageType.Spanish: return "Misión fallida";
                        case DataMaster.LanguageType.Portuguese: return "Missão fracassada";
                        case DataMaster.LanguageType.Russian: return "Задание провалено";
                        case DataMaster.LanguageType.Italian: return "Missione fallita";
                        case DataMaster.LanguageType.German: return "Mission fehlgeschlagen";
                        case DataMaster.LanguageType.French: return "Échec de la mission";
                        case DataMaster.LanguageType.Indonesian: return "Misi gagal";
                        case DataMaster.LanguageType.Thai: return "ภารกิจล้มเหลว";
                        case DataMaster.LanguageType.Arabic: return "فشلت المهمة";
                        case DataMaster.LanguageType.Vietnamese: return "Nhiệm vụ thất bại";
                        default: return "Mission failed";
                    }

                }

            // English asks "Do you want to close the game?". QuitNow is a separate key whose
            // English asks "Do you want to give up?". The two return different texts, so callers
            // pick the wording by choosing the key.
            case TextCode.Quit:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Do you want to close the game?";
                        case DataMaster.LanguageType.Korean: return "게임을 종료하시겠습니까?";
                        case DataMaster.LanguageType.ChineseSm: return "是否结束游戏？";
                        case DataMaster.LanguageType.ChineseTr: return "結束遊戲嗎？";
                        case DataMaster.LanguageType.Japanese: return "ゲームを終了しますか？";
                        case DataMaster.LanguageType.Spanish: return "¿Quieres cerrar el juego?";
                        case DataMaster.LanguageType.Portuguese: return "Deseja fechar o jogo?";
                        case DataMaster.LanguageType.Russian: return "Закрыть игру?";
                        case DataMaster.LanguageType.Italian: return "Vuoi chiudere il gioco?";
                        case DataMaster.LanguageType.German: return "Möchtest du das Spiel beenden?";
                        case DataMaster.LanguageType.French: return "Voulez-vous quitter le jeu?";
                        case DataMaster.LanguageType.Indonesian: return "Apakah kamu ingin menutup game?";
                        case DataMaster.LanguageType.Thai: return "คุณต้องการปิดเกมหรือไม่";
                        case DataMaster.LanguageType.Arabic: return "هل ترغب في إغلاق اللعبة؟";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có muốn đóng trò chơi không?";
                        default: return "Do you want to close the game?";
                    }

                }

            // English returns "Successfully obtained". The key name and the English wording are
            // independent; GetText returns whatever literal the case holds.
            case TextCode.LoadSuccess:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Successfully obtained";
                        case DataMaster.LanguageType.Korean: return "불러오기 성공";
                        case DataMaster.LanguageType.ChineseSm: return "加载成功";
                        case DataMaster.LanguageType.ChineseTr: return "載入成功";
                        case DataMaster.LanguageType.Japanese: return "ローディング成功";
                        case DataMaster.LanguageType.Spanish: return "Obtenido correctamente";
                        case DataMaster.LanguageType.Portuguese: return "Obtido com sucesso";
                        case DataMaster.LanguageType.Russian: return "Успешно получено";
                        case DataMaster.LanguageType.Italian: return "Ottenuto con successo";
                        case DataMaster.LanguageType.German: return "Bezug erfolgreich";
                        case DataMaster.LanguageType.French: return "Obtenu avec succès";
                        case DataMaster.LanguageType.Indonesian: return "Berhasil didapatkan";
                        case DataMaster.LanguageType.Thai: return "ได้รับแล้วร้อย";
                        case DataMaster.LanguageType.Arabic: return "تم الحصول عليها بالفعل";
                        case DataMaster.LanguageType.Vietnamese: return "Đã giành được";
                        default: return "Successfully obtained";
                    }

                }

            // Counterpart of LoadSuccess with its own literals. The two blocks share no strings,
            // so editing one leaves the other as it is.
            case TextCode.SaveSuccess:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Successfully saved";
                        case DataMaster.LanguageType.Korean: return "저장하기 성공";
                        case DataMaster.LanguageType.ChineseSm: return "保存成功";
                        case DataMaster.LanguageType.ChineseTr: return "儲存成功";
                        case DataMaster.LanguageType.Japanese: return "セーブ成功";
                        case DataMaster.LanguageType.Spanish: return "Guardado correctamente";
                        case DataMaster.LanguageType.Portuguese: return "Gravado com sucesso";
                        case DataMaster.LanguageType.Russian: return "Успешно сохранено";
                        case DataMaster.LanguageType.Italian: return "Salvato con successo";
                        case DataMaster.LanguageType.German: return "Speichern erfolgreich";
                        case DataMaster.LanguageType.French: return "Sauvegardé avec succès";
                        case DataMaster.LanguageType.Indonesian: return "Berhasil disimpan";
                        case DataMaster.LanguageType.Thai: return "บันทึกแล้ว";
                        case DataMaster.LanguageType.Arabic: return "تم حفظها بالفعل";
                        case DataMaster.LanguageType.Vietnamese: return "Đã lưu thành công";
                        default: return "Successfully saved";
                    }

                }

            // A label only. No bonus amount is formatted into it, so any amount has to be shown
            // beside it.
            case TextCode.WelcomeBonus:
                {
                   
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Welcome bonus";
                        case DataMaster.LanguageType.Korean: return "신규보상";
                        case DataMaster.LanguageType.ChineseSm: return "新手奖励";
                        case DataMaster.LanguageType.ChineseTr: return "新手獎勵";
                        case DataMaster.LanguageType.Japanese: return "新規ボーナス";
                        case DataMaster.LanguageType.Spanish: return "Bono de bienvenida";
                        case DataMaster.LanguageType.Portuguese: return "Bonus de boas-vindas";
                        case DataMaster.LanguageType.Russian: return "Приветственный бонус";
                        case DataMaster.LanguageType.Italian: return "Bonus di benvenuto";
                        case DataMaster.LanguageType.German: return "Willkommensbonus";
                        case DataMaster.LanguageType.French: return "Bonus de bienvenue";
                        case DataMaster.LanguageType.Indonesian: return "Bonus pengguna baru";
                        case DataMaster.LanguageType.Thai: return "โบนัสสำหรับมือใหม่";
                        case DataMaster.LanguageType.Arabic: return "إضافة ترحيبية";
                        case DataMaster.LanguageType.Vietnamese: return "Tiền thưởng mới";
                        default: return "Welcome bonus";
                    }

                }

            // Separate from Quit despite the similar name. The English literal and the default are
            // both "Do you want to give up?".
            case TextCode.QuitNow:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Do you want to give up?";
                        case DataMaster.LanguageType.Korean: return "게임을 포기하겠습니까?";
                        case DataMaster.LanguageType.ChineseSm: return "要放弃游戏吗？";
                        case DataMaster.LanguageType.ChineseTr: return "放棄遊戲嗎？";
                        case DataMaster.LanguageType.Japanese: return "ゲームをギブアップしますか？";
                        case DataMaster.LanguageType.Spanish: return "¿Quieres rendirte?";
                        case DataMaster.LanguageType.Portuguese: return "Quer desistir?";
                        case DataMaster.LanguageType.Russian: return "Хочешь сдаться?";
                        case DataMaster.LanguageType.Italian: return "Vuoi rinunciare?";
                        case DataMaster.LanguageType.German: return "Möchtest du aufgeben?";
                        case DataMaster.LanguageType.French: return "Voulez-vous abandonner?";
                        case DataMaster.LanguageType.Indonesian: return "Apakah kamu ingin menyerah?";
                        case DataMaster.LanguageType.Thai: return "คุณต้องการยอมแพ้หรือไม่";
                        case DataMaster.LanguageType.Arabic: return "هل تريد الاستسلام الآن؟";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có muốn bỏ cuộc không?";
                        default: return "Do you want to give up?";
                    }
                }

            // Every case starts with an asterisk, and the German literal has a space after it
            // where the others do not. Strings are returned verbatim, so that space shows up when
            // displayed.
            case TextCode.WarningDeleteData:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "*Please note: If you delete the game, your play data will also be lost.";
                        case DataMaster.LanguageType.Korean: return "*주의:게임 삭제시 플레이 데이터가 제거됩니다";
                        case DataMaster.LanguageType.ChineseSm: return "*注意：删除游戏时将删除游戏数据。";
                        case DataMaster.LanguageType.ChineseTr: return "*注意：刪除遊戲將會刪除遊戲數據。";
                        case DataMaster.LanguageType.Japanese: return "*注意：ゲームを削除するとプレイデータも消失します。";
                        case DataMaster.LanguageType.Spanish: return "*Importante: Si eliminas el juego, tus datos también se perderán.";
                        case DataMaster.LanguageType.Portuguese: return "*Note: Se apagar o jogo, os seus dados de jogo serão perdidos.";
                        case DataMaster.LanguageType.Russian: return "*брати внимание: если удалишь игру, твои данные вней будут потеряны.";
                        case DataMaster.LanguageType.Italian: return "*Attenzione: se elimini il gioco, perderai anche i tuoi dati salvati.";
                        // The space after the asterisk is part of this literal, so the German text
                        // starts "* " while the other cases start "*" followed directly by a
                        // letter.
                        case DataMaster.LanguageType.German: return "* Hinweis: Wenn du das Spiel löschst, gehen auch deine Spieldaten verloren.";
                        case DataMaster.LanguageType.French: return "*Attention: si vous supprimez le jeu, votre progression sera perdue.";
                        case DataMaster.LanguageType.Indonesian: return "*Harap dicatat: Jika kamu menghapus game, data permainanmu juga akan hilang.";
                        case DataMaster.LanguageType.Thai: return "*โปรดทราบว่า: หากคุณลบเกม ข้อมูลการเล่นของคุณจะสูญหายดเลยนะ";
                        case DataMaster.LanguageType.Arabic: return "*يرجى ملاحظة: إذا حذفت اللعبة، ستفقد بيانات اللعب الخاصة بك كذلك.";
                        case DataMaster.LanguageType.Vietnamese: return "*Xin lưu ý: Nếu bạn xóa trò chơi, dữ liệu chơi của bạn cũng sẽ bị mất.";
                        default: return "*Please note: If you delete the game, your play data will also be lost.";
                    }

                }

            // English and default both return "Make sure to save your data on the server
            // regularly."; the block only supplies that reminder text and does no saving.
            case TextCode.WarningSave:
                {
                   
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Make sure to save your data on the server regularly.";
                        case DataMaster.LanguageType.Korean: return "주기적으로 서버에 데이터를 저장해 주세요";
                        case DataMaster.LanguageType.ChineseSm: return "请周期性将数据保存至服务器。";
                        case DataMaster.LanguageType.ChineseTr: return "請週期性儲存數據至伺服器。";
                        case DataMaster.LanguageType.Japanese: return "周期的にサーバーにデータをセーブしてください。";
                        case DataMaster.LanguageType.Spanish: return "Asegúrate de guardar tus datos en el servidor con frecuencia.";
                        case DataMaster.LanguageType.Portuguese: return "Certifique-se que guarda os seus dados no servidor regularmente.";
                        case DataMaster.LanguageType.Russian: return "Не забывай регулярно сохранять данные насервере.";
                        case DataMaster.LanguageType.Italian: return "Assicurati di salvare i tuoi dati sul server regolarmente.";
                        case DataMaster.LanguageType.German: return "Vergiss nicht, deine Daten regelmäßig auf dem Server zu speichern.";
                        case DataMaster.LanguageType.French: return "Assurez-vous de sauvegarder votre progression sur le serveur régulièrement.";
                        case DataMaster.LanguageType.Indonesian: return "Pastikan untuk menyimpan datamu di server secara teratur.";
                        case DataMaster.LanguageType.Thai: return "โปรดแน่ใจว่ามีการบันทึกข้อมูลของคุณบนเซิร์ฟเวอร์อยู่เสมอ";
                        case DataMaster.LanguageType.Arabic: return "تحقق من حفظ بياناتك على الخادم بإنتظام.";
                        case DataMaster.LanguageType.Vietnamese: return "Hãy đảm bảo lưu dữ liệu của bạn trên máy chủ thường xuyên.";
                        default: return "Make sure to save your data on the server regularly.";
                    }

                }

            // A label only. It names the last save but contains no time value, so the time must be
            // formatted and appended by the caller.
            case TextCode.SaveTime:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Last save";
                        case DataMaster.LanguageType.Korean: return "최종 저장 시간";
                        case DataMaster.LanguageType.ChineseSm: return "最后保存时间";
                        case DataMaster.LanguageType.ChineseTr: return "最終儲存時間";
                        case DataMaster.LanguageType.Japanese: return "最終セーブ時間";
                        case DataMaster.LanguageType.Spanish: return "Última partida guardada";
                        case DataMaster.LanguageType.Portuguese: return "Última gravação";
                        case DataMaster.LanguageType.Russian: return "Последнее сохранение";
                        case DataMaster.LanguageType.Italian: return "Ultimo salvataggio";
                        case DataMaster.LanguageType.German: return "Letzter Spielstand";
                        case DataMaster.LanguageType.French: return "Dernière sauvegarde";
                        case DataMaster.LanguageType.Indonesian: return "Terakhir disimpan";
                        case DataMaster.LanguageType.Thai: return "บันทึกล่าสุด";
                        case DataMaster.LanguageType.Arabic: return "آخر حفظ";
                        case DataMaster.LanguageType.Vietnamese: return "Lần lưu gần nhất";
                        default: return "Last save";
                    }

                }

            // The German case returns "Ranked Mode" and the Thai case returns "Rank mode". Both
            // come from their own case labels, not from the default branch.
            case TextCode.RankMode:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Rank mode";
                        case DataMaster.LanguageType.Korean: return "랭크모드";
                        case DataMaster.LanguageType.ChineseSm: return "排位模式";
                        case DataMaster.LanguageType.ChineseTr: return "排位模式";
                        case DataMaster.LanguageType.Japanese: return "ランクモード";
                        case DataMaster.LanguageType.Spanish: return "Modo de Ranking";
                        case DataMaster.LanguageType.Portuguese: return "Modo Rank";
                        case DataMaster.LanguageType.Russian: return "Чемпионат";
                        case DataMaster.LanguageType.Italian: return "Modalità classifica";
                        case DataMaster.LanguageType.German: return "Ranked Mode";
                        case DataMaster.LanguageType.French: return "Mode classé";
                        case DataMaster.LanguageType.Indonesian: return "Mode Rank";
                        case DataMaster.LanguageType.Thai: return "Rank mode";
                        case DataMaster.LanguageType.Arabic: return "وضع الرتبة";
                        case DataMaster.LanguageType.Vietnamese: return "Chế độ xếp hạng";
                        default: return "Rank mode";
                    }

                }

            // English and default return "Objective", although the key name mentions a score. No
            // target number is inserted here.
            case TextCode.TargetScore:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Objective";
                        case DataMaster.LanguageType.Korean: return "목표 점수";
                        case DataMaster.LanguageType.ChineseSm: return "目标分数";
                        case DataMaster.LanguageType.ChineseTr: return "目標分數";
                        case DataMaster.LanguageType.Japanese: return "目標スコア";
                        case DataMaster.LanguageType.Spanish: return "Objetivo";
                        case DataMaster.LanguageType.Portuguese: return "Objetivo";
                        case DataMaster.LanguageType.Russian: return "Цель";
                        case DataMaster.LanguageType.Italian: return "Obiettivo";
                        case DataMaster.LanguageType.German: return "Ziel";
                        case DataMaster.LanguageType.French: return "Objectif";
                        case DataMaster.LanguageType.Indonesian: return "Tujuan";
                        case DataMaster.LanguageType.Thai: return "วัตถุประสงค์";
                        case DataMaster.LanguageType.Arabic: return "الهدف";
                        case DataMaster.LanguageType.Vietnamese: return "Mục tiêu";
                        default: return "Objective";
                    }

                }

            // English and default match, so an unmatched lang gets the English sentence about a
            // new constellation.
            case TextCode.NewChapterOpen:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Congratulations! You opened a new constellation";
                        case DataMaster.LanguageType.Korean: return "축하합니다. 새로운 별자리가 오픈되었습니다";
                        case DataMaster.LanguageType.ChineseSm: return "恭喜！您已解锁新的星系";
                        case DataMaster.LanguageType.ChineseTr: return "恭喜！您已解鎖新的星系";
                        case DataMaster.LanguageType.Japanese: return "おめでとうございます新しい星座がオープンされました";
                        case DataMaster.LanguageType.Spanish: return "¡Felicitaciones! Una nueva constelación ha sido abierta";
                        case DataMaster.LanguageType.Portuguese: return "Parabéns! Nova constelação aberta";
                        case DataMaster.LanguageType.Russian: return "Поздравляем, вы открыли новое созвездие!";
                        case DataMaster.LanguageType.Italian: return "Congratulazioni! Si è aperta una nuova costellazione!";
                        case DataMaster.LanguageType.German: return "Glückwunsch. Neues Sternzeichen erhalten";
                        case DataMaster.LanguageType.French: return "Félicitations! Nouvelle constellation débloquée";
                        case DataMaster.LanguageType.Indonesian: return "Selamat! Konstelasi baru telah terbuka";
                        case DataMaster.LanguageType.Thai: return "ยินดีด้วย คุณได้เปิดกลุ่มดาวใหม่";
                        case DataMaster.LanguageType.Arabic: return "تهانينا. قم بفتح برج جديد";
                        case DataMaster.LanguageType.Vietnamese: return "Chúc mừng. Bạn đã mở được chòm sao mới";
                        default: return "Congratulations! You opened a new constellation";
                    }

                }

            // English and default are both "Next". The block has no argument for what comes next,
            // so the word is the same in every context.
            case TextCode.Next:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Next";
                        case DataMaster.LanguageType.Korean: return "다음";
                        case DataMaster.LanguageType.ChineseSm: return "下一个";
                        case DataMaster.LanguageType.ChineseTr: return "下一個";
                        case DataMaster.LanguageType.Japanese: return "次へ";
                        case DataMaster.LanguageType.Spanish: return "Siguiente";
                        case DataMaster.LanguageType.Portuguese: return "Próximo";
                        case DataMaster.LanguageType.Russian: return "Далее";
                        case DataMaster.LanguageType.Italian: return "Successivo";
                        case DataMaster.LanguageType.German: return "Weiter";
                        case DataMaster.LanguageType.French: return "Suivant";
                        case DataMaster.LanguageType.Indonesian: return "Selanjutnya";
                        case DataMaster.LanguageType.Thai: return "ต่อไป";
                        case DataMaster.LanguageType.Arabic: return "التالي";
                        case DataMaster.LanguageType.Vietnamese: return "Tiếp theo";
                        default: return "Next";
                    }

                }

            // Here default returns "Now loading" while the English case returns "Loading". English
            // callers get "Loading"; only a lang value outside the fifteen labels gets "Now
            // loading".
            case TextCode.NowLoading:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Loading";
                        case DataMaster.LanguageType.Korean: return "로딩 중";
                        case DataMaster.LanguageType.ChineseSm: return "载入中";
                        case DataMaster.LanguageType.ChineseTr: return "載入中";
                        case DataMaster.LanguageType.Japanese: return "ロード中";
                        case DataMaster.LanguageType.Spanish: return "Cargando";
                        case DataMaster.LanguageType.Portuguese: return "A carregar";
                        case DataMaster.LanguageType.Russian: return "Загрузка";
                        case DataMaster.LanguageType.Italian: return "Caricamento";
                        case DataMaster.LanguageType.German: return "Wird geladen";
                        case DataMaster.LanguageType.French: return "Chargement";
                        case DataMaster.LanguageType.Indonesian: return "Memuat";
                        case DataMaster.LanguageType.Thai: return "กำลังโหลด";
                        case DataMaster.LanguageType.Arabic: return "جار التحميل";
                        case DataMaster.LanguageType.Vietnamese: return "Đang tải";
                        // This fallback differs from the English literal above, one of only two
                        // blocks where that is so.
                        default: return "Now loading";
                    }

                }

            // The ChineseSm and ChineseTr cases use different characters for the same label, as in
            // most blocks; the two are separate literals and must be edited one at a time.
            case TextCode.Play:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Play";
                        case DataMaster.LanguageType.Korean: return "플레이";
                        case DataMaster.LanguageType.ChineseSm: return "游戏";
                        case DataMaster.LanguageType.ChineseTr: return "遊戲";
                        case DataMaster.LanguageType.Japanese: return "プレイ";
                        case DataMaster.LanguageType.Spanish: return "Jugar";
                        case DataMaster.LanguageType.Portuguese: return "Jogar";
                        case DataMaster.LanguageType.Russian: return "Играть";
                        case DataMaster.LanguageType.Italian: return "Gioca";
                        case DataMaster.LanguageType.German: return "Spielen";
                        case DataMaster.LanguageType.French: return "Jouer";
                        case DataMaster.LanguageType.Indonesian: return "Mainkan";
                        case DataMaster.LanguageType.Thai: return "เล่น";
                        case DataMaster.LanguageType.Arabic: return "لعب";
                        case DataMaster.LanguageType.Vietnamese: return "Chơi";
                        default: return "Play";
                    }

                }

            // The Japanese case ends with a full-width exclamation mark, while the ChineseSm and
            // ChineseTr cases end with no punctuation.
            case TextCode.TitleText:
                {
                   
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Pokki rescue mission!";
                        case DataMaster.LanguageType.Korean: return "포키 구출 대작전!";
                        case DataMaster.LanguageType.ChineseSm: return "拯救布奇大作战";
                        case DataMaster.LanguageType.ChineseTr: return "拯救布奇大作戰";
                        case DataMaster.LanguageType.Japanese: return "ポッキー救出ミッション！";
                        case DataMaster.LanguageType.Spanish: return "¡Misión al Rescate de Pokkies!";
                        case DataMaster.LanguageType.Portuguese: return "Pokki: missão de resgate!";
                        case DataMaster.LanguageType.Russian: return "Миссия по спасению Покки!";
                        case DataMaster.LanguageType.Italian: return "Missione di soccorso per Pokki!";
                        case DataMaster.LanguageType.German: return "Pokki-Rettungsmission!";
                        case DataMaster.LanguageType.French: return "Mission de sauvetage des Pokkis!";
                        case DataMaster.LanguageType.Indonesian: return "Misi menyelamatkan Pokki!";
                        case DataMaster.LanguageType.Thai: return "ภารกิจช่วยเหลือโพกี้!";
                        case DataMaster.LanguageType.Arabic: return "مهمة إنقاذ البوكي!";
                        case DataMaster.LanguageType.Vietnamese: return "Nhiệm vụ giải cứu Pokki!";
                        default: return "Pokki rescue mission!";
                    }
                }

            // Item name that pairs with ItemHammerText. The English and German cases return the
            // same word, "Hammer".
            case TextCode.ItemHammer:
                {
                    

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Hammer";
                        case DataMaster.LanguageType.Korean: return "망치";
                        case DataMaster.LanguageType.ChineseSm: return "锤子";
                        case DataMaster.LanguageType.ChineseTr: return "錘子";
                        case DataMaster.LanguageType.Japanese: return "ハンマー";
                        case DataMaster.LanguageType.Spanish: return "Martillo";
                        case DataMaster.LanguageType.Portuguese: return "Martelo";
                        case DataMaster.LanguageType.Russian: return "Молот";
                        case DataMaster.LanguageType.Italian: return "Martello";
                        case DataMaster.LanguageType.German: return "Hammer";
                        case DataMaster.LanguageType.French: return "Marteau";
                        case DataMaster.LanguageType.Indonesian: return "Palu";
                        // The Thai literal is returned as stored. No trimming or normalising is
                        // applied anywhere in GetText, so it reaches the caller exactly as typed.
                        case DataMaster.LanguageType.Thai: return "ค้อนน";
                        case DataMaster.LanguageType.Arabic: return "مطرقة";
                        case DataMaster.LanguageType.Vietnamese: return "Búa";
                        default: return "Hammer";
                    }

                }

            // The ChineseSm and ChineseTr cases return the same literal here. English and default
            // are both "Rainbow".
            case TextCode.ItemRainbow:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Rainbow";
                        case DataMaster.LanguageType.Korean: return "무지개";
                        case DataMaster.LanguageType.ChineseSm: return "彩虹";
                        case DataMaster.LanguageType.ChineseTr: return "彩虹";
                        case DataMaster.LanguageType.Japanese: return "虹";
                        case DataMaster.LanguageType.Spanish: return "Arcoiris";
                        case DataMaster.LanguageType.Portuguese: return "Arco-íris";
                        case DataMaster.LanguageType.Russian: return "Радуга";
                        case DataMaster.LanguageType.Italian: return "Arcobaleno";
                        case DataMaster.LanguageType.German: return "Regenbogen";
                        case DataMaster.LanguageType.French: return "Arc-en-ciel";
                        case DataMaster.LanguageType.Indonesian: return "Pelangi";
                        case DataMaster.LanguageType.Thai: return "สายรุ้ง";
                        case DataMaster.LanguageType.Arabic: return "قوس قزح";
                        case DataMaster.LanguageType.Vietnamese: return "Cầu vồng";
                        default: return "Rainbow";
                    }

                }

            // English and default both return "Color Lightning". Each other case returns its own
            // literal.
            case TextCode.ItemColorLight:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Color Lightning";
                        case DataMaster.LanguageType.Korean: return "컬러 번개";
                        case DataMaster.LanguageType.ChineseSm: return "彩色闪电";
                        case DataMaster.LanguageType.ChineseTr: return "彩色閃電";
                        case DataMaster.LanguageType.Japanese: return "カラー稲妻";
                        case DataMaster.LanguageType.Spanish: return "Luz de colores";
                        case DataMaster.LanguageType.Portuguese: return "Relâmpago colorido";
                        case DataMaster.LanguageType.Russian: return "Цветная молния";
                        case DataMaster.LanguageType.Italian: return "Fulmine colorato";
                        case DataMaster.LanguageType.German: return "Farbblitz";
                        case DataMaster.LanguageType.French: return "Éclair coloré";
                        case DataMaster.LanguageType.Indonesian: return "Kilat Warna";
                        case DataMaster.LanguageType.Thai: return "ระเบิดสายฟ้าสี";
                        case DataMaster.LanguageType.Arabic: return "برق ملون";
                        // This literal ends with a trailing space, and it is returned with that
                        // space included.
                        case DataMaster.LanguageType.Vietnamese: return "Sét màu ";
                        default: return "Color Lightning";
                    }

                }

            // English and default return "Magic Marble", while the other cases each hold their own
            // literal. The key, the English text and the translations are separate hand-written
            // literals, and nothing in the code ties them together.
            case TextCode.ItemBomb:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Magic Marble";
                        case DataMaster.LanguageType.Korean: return "폭탄";
                        case DataMaster.LanguageType.ChineseSm: return "炸弹";
                        case DataMaster.LanguageType.ChineseTr: return "炸彈";
                        case DataMaster.LanguageType.Japanese: return "ボム";
                        case DataMaster.LanguageType.Spanish: return "Bomba";
                        case DataMaster.LanguageType.Portuguese: return "Bomba";
                        case DataMaster.LanguageType.Russian: return "Бомба";
                        case DataMaster.LanguageType.Italian: return "Bomba";
                        case DataMaster.LanguageType.German: return "Bombe";
                        case DataMaster.LanguageType.French: return "Bombe";
                        case DataMaster.LanguageType.Indonesian: return "Bom";
                        case DataMaster.LanguageType.Thai: return "ระเบิด";
                        case DataMaster.LanguageType.Arabic: return "قنبلة";
                        case DataMaster.LanguageType.Vietnamese: return "Bom";
                        default: return "Magic Marble";
                    }

                }

            // The ChineseSm and ChineseTr cases return the identical literal here, unlike most
            // blocks where the two use different characters.
            case TextCode.ItemHammerText:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you remove 1 item, the number of links decreases.";
                        case DataMaster.LanguageType.Korean: return "1개의 아이템을 없애주며 링크수를 줄여줍니다.";
                        case DataMaster.LanguageType.ChineseSm: return "消除1个道具，减少连数。";
                        case DataMaster.LanguageType.ChineseTr: return "消除1个道具，减少连数。";
                        case DataMaster.LanguageType.Japanese: return "1個のアイテムを消してリンク数が減るよ。";
                        case DataMaster.LanguageType.Spanish: return "Si eliminas 1 elemento, el número de enlaces se reduce.";
                        case DataMaster.LanguageType.Portuguese: return "Se remover 1 item, o número de ligações diminui.";
                        case DataMaster.LanguageType.Russian: return "Если уберешь 1 предмет, количество цепочек уменьшится.";
                        case DataMaster.LanguageType.Italian: return "Se rimuovi 1 oggetto, il numero di collegamenti diminuisce.";
                        case DataMaster.LanguageType.German: return "Wenn du 1 Objekt entfernst, gibt es weniger Kombinationen.";
                        case DataMaster.LanguageType.French: return "Si vous retirez un objet, le nombre de liens diminue.";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu menghapus 1 item, jumlah tautan menurun.";
                        case DataMaster.LanguageType.Thai: return "ถ้าคุณลบไอเท็ม 1 ไอเท็ม ลิงก์จะลดลง";
                        case DataMaster.LanguageType.Arabic: return "إذا حذفت عنصر واحد، سيقل عدد الروابط.";
                        case DataMaster.LanguageType.Vietnamese: return "Nếu bạn xóa 1 vật, số lượng liên kết sẽ giảm.";
                        default: return "If you remove 1 item, the number of links decreases.";
                    }

                }

            // The English case and default return different sentences. English gets "Match the
            // separated Spookiz.", while an unmatched lang gets "You can connect Pokkies apart
            // from each other".
            case TextCode.ItemRainbowText:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Match the separated Spookiz.";
                        case DataMaster.LanguageType.Korean: return "서로 떨어진 스푸키즈를 연결시켜줍니다";
                        case DataMaster.LanguageType.ChineseSm: return "连接掉落的妖怪。";
                        case DataMaster.LanguageType.ChineseTr: return "連接掉落的妖怪。";
                        case DataMaster.LanguageType.Japanese: return "離れているスプーキッズをつなげてくれるよ。";
                        case DataMaster.LanguageType.Spanish: return "Une los Spookiz separados.";
                        case DataMaster.LanguageType.Portuguese: return "Conecte os Spookiz separados.";
                        case DataMaster.LanguageType.Russian: return "Соедини разлученных Spookiz.";
                        case DataMaster.LanguageType.Italian: return "Unisci gli Spookiz separati.";
                        case DataMaster.LanguageType.German: return "Kombiniere die voneinander getrennten Spookiz.";
                        case DataMaster.LanguageType.French: return "Associez les Spookiz séparés.";
                        case DataMaster.LanguageType.Indonesian: return "Pasangkan Spookiz yang terpisah.";
                        case DataMaster.LanguageType.Thai: return "จับคู่ Spookiz ที่อยู่ห่างกัน่างกัน";
                        case DataMaster.LanguageType.Arabic: return "وفق Spookiz منفصلة.";
                        case DataMaster.LanguageType.Vietnamese: return "Ghép Spookiz bị chia cắt.";
                        // This fallback differs from the English case above. It is one of only two
                        // blocks where the default text is not a copy of the English literal.
                        default: return "You can connect Pokkies apart from each other";
                    }

                }

            // English and default both return "Remove all of the same color."; the text carries no
            // colour name, so any colour shown to the player has to come from elsewhere.
            case TextCode.ItemColorLightText:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Remove all of the same color.";
                        case DataMaster.LanguageType.Korean: return "선택한 색을 전부 없애줍니다";
                        case DataMaster.LanguageType.ChineseSm: return "消除所有选择的颜色。";
                        case DataMaster.LanguageType.ChineseTr: return "消除所有選擇的顏色。";
                        case DataMaster.LanguageType.Japanese: return "選択した色を全部消してくれるよ。";
                        case DataMaster.LanguageType.Spanish: return "Elimina todos los del mismo color.";
                        case DataMaster.LanguageType.Portuguese: return "Remova todos os da mesma cor.";
                        case DataMaster.LanguageType.Russian: return "Убери все предметы одинакового цвета.";
                        case DataMaster.LanguageType.Italian: return "Rimuovi tutti quelli dello stesso colore.";
                        case DataMaster.LanguageType.German: return "Entferne alle Spookiz derselben Farbe.";
                        case DataMaster.LanguageType.French: return "Supprimez tous ceux de la même couleur.";
                        case DataMaster.LanguageType.Indonesian: return "Hilangkan semua warna yang sama.";
                        case DataMaster.LanguageType.Thai: return "ลบสีเดียวกันทั้งหมด";
                        case DataMaster.LanguageType.Arabic: return "أزل الجميع من نفس اللون.";
                        case DataMaster.LanguageType.Vietnamese: return "Loại bỏ tất cả khối cùng màu.";
                        default: return "Remove all of the same color.";
                    }

                }

            // English and default both return "Remove all items on the screen.".
            case TextCode.ItemBombText:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Remove all items on the screen.";
                        // The Korean literal begins with a space, and that space is part of the
                        // returned text.
                        case DataMaster.LanguageType.Korean: return " 화면의 모든 아이템을 전부 없애줍니다.";
                        case DataMaster.LanguageType.ChineseSm: return "消除画面上所有道具。";
                        case DataMaster.LanguageType.ChineseTr: return "消除畫面上所有道具。";
                        case DataMaster.LanguageType.Japanese: return "画面のアイテムを全部消してくれるよ。";
                        case DataMaster.LanguageType.Spanish: return "Elimina todos los elementos de la pantalla.";
                        case DataMaster.LanguageType.Portuguese: return "Remova todos os itens no ecrã.";
                        case DataMaster.LanguageType.Russian: return "Убери все предметы на экране.";
                        case DataMaster.LanguageType.Italian: return "Rimuovi tutti gli oggetti sullo schermo.";
                        case DataMaster.LanguageType.German: return "Entferne alle Objekte auf dem Bildschirm.";
                        case DataMaster.LanguageType.French: return "Supprimez tous les objets de l'écran.";
                        case DataMaster.LanguageType.Indonesian: return "Hilangkan semua item pada layar.";
                        case DataMaster.LanguageType.Thai: return "ลบไอเท็มทั้งหมดบนหน้าจอ";
                        case DataMaster.LanguageType.Arabic: return "أزل كافة العناصر الظاهرة على الشاشة.";
                        case DataMaster.LanguageType.Vietnamese: return "Xóa tất cả mọi thứ trên màn hình.";
                        default: return "Remove all items on the screen.";
                    }

                }

            // The text is identical to that of SelectBreakBall and SelectReplaceBall in every
            // language. A wording change here does not reach those keys.
            case TextCode.SelectItem:
                {
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Select a target.";
                        case DataMaster.LanguageType.Korean: return "사용할 대상을 선택하세요";
                        case DataMaster.LanguageType.ChineseSm: return "请选择要使用的对象。";
                        case DataMaster.LanguageType.ChineseTr: return "請選擇要使用的對象。";
                        case DataMaster.LanguageType.Japanese: return "使用するターゲットを選択してね。";
                        case DataMaster.LanguageType.Spanish: return "Selecciona un objetivo.";
                        case DataMaster.LanguageType.Portuguese: return "Selecione um alvo.";
                        case DataMaster.LanguageType.Russian: return "Выбери цель.";
                        case DataMaster.LanguageType.Italian: return "Seleziona un bersaglio.";
                        case DataMaster.LanguageType.German: return "Wähle ein Ziel.";
                        case DataMaster.LanguageType.French: return "Choisissez une cible.";
                        case DataMaster.LanguageType.Indonesian: return "Pilih sebuah target.";
                        case DataMaster.LanguageType.Thai: return "เลือกเป้าหมาย";
                        case DataMaster.LanguageType.Arabic: return "حدد هدف.";
                        case DataMaster.LanguageType.Vietnamese: return "Chọn mục tiêu.";
                        default: return "Select a target.";
                    }

                }

            // A full copy of the SelectItem block. Keeping the three blocks alike depends on
            // editing each of them.
            case TextCode.SelectBreakBall:
                {
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Select a target.";
                        case DataMaster.LanguageType.Korean: return "사용할 대상을 선택하세요";
                        case DataMaster.LanguageType.ChineseSm: return "请选择要使用的对象。";
                        case DataMaster.LanguageType.ChineseTr: return "請選擇要使用的對象。";
                        case DataMaster.LanguageType.Japanese: return "使用するターゲットを選択してね。";
                        case DataMaster.LanguageType.Spanish: return "Selecciona un objetivo.";
                        case DataMaster.LanguageType.Portuguese: return "Selecione um alvo.";
                        case DataMaster.LanguageType.Russian: return "Выбери цель.";
                        case DataMaster.LanguageType.Italian: return "Seleziona un bersaglio.";
                        case DataMaster.LanguageType.German: return "Wähle ein Ziel.";
                        case DataMaster.LanguageType.French: return "Choisissez une cible.";
                        case DataMaster.LanguageType.Indonesian: return "Pilih sebuah target.";
                        case DataMaster.LanguageType.Thai: return "เลือกเป้าหมาย";
                        case DataMaster.LanguageType.Arabic: return "حدد هدف.";
                        case DataMaster.LanguageType.Vietnamese: return "Chọn mục tiêu.";
                        default: return "Select a target.";
                    }

                }

            // The third identical copy, after SelectItem and SelectBreakBall. It returns "Select a
            // target." for English and default.
            case TextCode.SelectReplaceBall:
                {
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Select a target.";
                        case DataMaster.LanguageType.Korean: return "사용할 대상을 선택하세요";
                        case DataMaster.LanguageType.ChineseSm: return "请选择要使用的对象。";
                        case DataMaster.LanguageType.ChineseTr: return "請選擇要使用的對象。";
                        case DataMaster.LanguageType.Japanese: return "使用するターゲットを選択してね。";
                        case DataMaster.LanguageType.Spanish: return "Selecciona un objetivo.";
                        case DataMaster.LanguageType.Portuguese: return "Selecione um alvo.";
                        case DataMaster.LanguageType.Russian: return "Выбери цель.";
                        case DataMaster.LanguageType.Italian: return "Seleziona un bersaglio.";
                        case DataMaster.LanguageType.German: return "Wähle ein Ziel.";
                        case DataMaster.LanguageType.French: return "Choisissez une cible.";
                        case DataMaster.LanguageType.Indonesian: return "Pilih sebuah target.";
                        case DataMaster.LanguageType.Thai: return "เลือกเป้าหมาย";
                        case DataMaster.LanguageType.Arabic: return "حدد هدف.";
                        case DataMaster.LanguageType.Vietnamese: return "Chọn mục tiêu.";
                        default: return "Select a target.";
                    }

                }

            // The case labels in this block are indented one level less than elsewhere.
            // Indentation has no effect, and the switch behaves like the others.
            case TextCode.NoConnectBall:
                {
                    switch (lang)
                    {
                    case DataMaster.LanguageType.English: return "Nothing left to match.";
                    case DataMaster.LanguageType.Korean: return "연결할 스푸키즈가 없습니다";
                    case DataMaster.LanguageType.ChineseSm: return "无法继续连接。";
                    case DataMaster.LanguageType.ChineseTr: return "無法繼續連接。";
                    case DataMaster.LanguageType.Japanese: return "これ以上つなげるのがないよ。";
                    case DataMaster.LanguageType.Spanish: return "No queda nada que unir.";
                    case DataMaster.LanguageType.Portuguese: return "Não resta nada para conectar.";
                    case DataMaster.LanguageType.Russian: return "Нечего соединять.";
                    case DataMaster.LanguageType.Italian: return "Non resta niente da abbinare.";
                    case DataMaster.LanguageType.German: return "Keine Kombinationsmöglichkeiten mehr.";
                    case DataMaster.LanguageType.French: return "Aucune combinaison possible.";
                    case DataMaster.LanguageType.Indonesian: return "Tidak ada yang tersisa untuk dipasangkan.";
                    case DataMaster.LanguageType.Thai: return "ไม่มีอะไรเหลือให้จับคู่แล้ว";
                    case DataMaster.LanguageType.Arabic: return "لم يتبق شيء للتوصيل.";
                    case DataMaster.LanguageType.Vietnamese: return "Không còn lại gì để ghép.";
                    default: return "Nothing left to match.";
                    }
                }

            // Generic text. No item name is passed in, so it cannot say which item became
            // available.
            case TextCode.NewItem:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "New item now available";
                        case DataMaster.LanguageType.Korean: return "새로운 아이템을 사용할 수 있습니다";
                        case DataMaster.LanguageType.ChineseSm: return "可以使用新的道具";
                        case DataMaster.LanguageType.ChineseTr: return "可以使用新的道具";
                        case DataMaster.LanguageType.Japanese: return "新しいアイテムを使用することができます";
                        case DataMaster.LanguageType.Spanish: return "Nuevo artículo disponible";
                        case DataMaster.LanguageType.Portuguese: return "Um novo item está disponível";
                        case DataMaster.LanguageType.Russian: return "В ваше пользование поступил новый предмет";
                        case DataMaster.LanguageType.Italian: return "E' disponibile un nuovo oggetto";
                        case DataMaster.LanguageType.German: return "Ein neues Item kann jetzt verwendet werden";
                        case DataMaster.LanguageType.French: return "Nouvel objet à utiliser disponible";
                        case DataMaster.LanguageType.Indonesian: return "Item baru telah tersedia sekarang";
                        case DataMaster.LanguageType.Thai: return "สามารถใช้ไอเทมใหม่ได้แล้ว";
                        case DataMaster.LanguageType.Arabic: return "عنصر جديد متاح الآن";
                        case DataMaster.LanguageType.Vietnamese: return "Đã có mặt hàng mới";
                        default: return "New item now available";
                    }

                }

            // The text refers to "the shown number", but the block receives no number. The figure
            // has to be displayed separately by the caller.
            case TextCode.ConnectMore:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Match the shown number of Spookiz.";
                        case DataMaster.LanguageType.Korean: return "정해진 수 이상 포키를 연결해주세요";
                        case DataMaster.LanguageType.ChineseSm: return "连接固定数量以上的妖怪。";
                        case DataMaster.LanguageType.ChineseTr: return "連接固定數量以上的妖怪。";
                        case DataMaster.LanguageType.Japanese: return "既定の数以上のスプーキッズをつなげてね。";
                        case DataMaster.LanguageType.Spanish: return "Une el número mostrado de Spookiz.";
                        case DataMaster.LanguageType.Portuguese: return "Conecte o número apresentado de Spookiz.";
                        case DataMaster.LanguageType.Russian: return "Соедини указанное число Spookiz.";
                        case DataMaster.LanguageType.Italian: return "Abbina il numero di Spookiz mostrato.";
                        case DataMaster.LanguageType.German: return "Kombiniere die angezeigte Anzahl Spookiz.";
                        case DataMaster.LanguageType.French: return "Associez le nombre de Spookiz indiqué.";
                        case DataMaster.LanguageType.Indonesian: return "Pasangkan nomor yang ditampilkan Spookiz.";
                        case DataMaster.LanguageType.Thai: return "จับคู่ Spookiz ตามจำนวนที่ปรากฏ";
                        case DataMaster.LanguageType.Arabic: return "وصل العدد الظاهر من Spookiz.";
                        case DataMaster.LanguageType.Vietnamese: return "Ghép số Spookiz được hiển thị.";
                        default: return "Match the shown number of Spookiz.";
                    }

                }

            // Returns the heading in the requested language. The Language key, by contrast,
            // returns the name of the requested language itself.
            case TextCode.LanguageSelect:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Language select";
                        case DataMaster.LanguageType.Korean: return "언어선택";
                        case DataMaster.LanguageType.ChineseSm: return "选择语言";
                        case DataMaster.LanguageType.ChineseTr: return "選擇語言";
                        case DataMaster.LanguageType.Japanese: return "言語選択";
                        case DataMaster.LanguageType.Spanish: return "Selección de idioma";
                        case DataMaster.LanguageType.Portuguese: return "Seleção de idioma";
                        case DataMaster.LanguageType.Russian: return "Выбор языка";
                        case DataMaster.LanguageType.Italian: return "Selezione lingua";
                        case DataMaster.LanguageType.German: return "Sprache wählen";
                        case DataMaster.LanguageType.French: return "Choix de la langue";
                        case DataMaster.LanguageType.Indonesian: return "Pilih bahasa";
                        case DataMaster.LanguageType.Thai: return "เลือกภาษา";
                        case DataMaster.LanguageType.Arabic: return "تحديد اللغة";
                        case DataMaster.LanguageType.Vietnamese: return "Chọn ngôn ngữ";
                        default: return "Language select";
                    }

                }

            // Each case returns the name of its own language, written in that language's script;
            // for example the Japanese case returns "日本語" and the German case "Deutsch". Calling
            // this key once per LanguageType therefore gives each language under its own name.
            // Default returns "English".
            case TextCode.Language:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "English";
                        case DataMaster.LanguageType.Korean: return "한국어";
                        case DataMaster.LanguageType.ChineseSm: return "简体中文";
                        case DataMaster.LanguageType.ChineseTr: return "繁體中文";
                        case DataMaster.LanguageType.Japanese: return "日本語";
                        case DataMaster.LanguageType.Spanish: return "Español";
                        case DataMaster.LanguageType.Portuguese: return "Português";
                        case DataMaster.LanguageType.Russian: return "Русский";
                        case DataMaster.LanguageType.Italian: return "Italiano";
                        case DataMaster.LanguageType.German: return "Deutsch";
                        case DataMaster.LanguageType.French: return "Français";
                        case DataMaster.LanguageType.Indonesian: return "Indonesia";
                        case DataMaster.LanguageType.Thai: return "ไทย";
                        case DataMaster.LanguageType.Arabic: return "العربية";
                        case DataMaster.LanguageType.Vietnamese: return "Tiếng Việt";
                        default: return "English";
                    }

                }

            // The strings contain an escaped newline, so the text spans two lines when shown by a
            // component that honours newlines. The figure 60 is literal text and does not follow
            // any change to the actual time limit.
            case TextCode.TimeMode:
                {

                    switch (lang)
                    {
                        // English and default share this two-line literal, with the newline
                        // falling after "sec".
                        case DataMaster.LanguageType.English: return "Clear in under 60 sec\nHurry up!";
                        case DataMaster.LanguageType.Korean: return "60초 타임모드예요.\n서두르세요!";
                        case DataMaster.LanguageType.ChineseSm: return "60秒时间模式\n赶快行动!";
                        case DataMaster.LanguageType.ChineseTr: return "60秒時間模式!\n趕快行動吧!";
                        case DataMaster.LanguageType.Japanese: return "60秒タイムアタックだよ\n急いでね！";
                        case DataMaster.LanguageType.Spanish: return "Este es el modo 60 segundos.\n¡Rápido!";
                        case DataMaster.LanguageType.Portuguese: return "Este é o Modo de Tempo de 60 segundos.\nDepressa!";
                        case DataMaster.LanguageType.Russian: return "Действует режим игры «60 секунд».\nПоспеши!";
                        case DataMaster.LanguageType.Italian: return "Questa è la modalità a tempo 60 Secondi.\nSbrigati!";
                        case DataMaster.LanguageType.German: return "Das ist der 60-Sekunden-Zeitmodus.\nBeeilung!";
                        case DataMaster.LanguageType.French: return "Il s'agit du mode chrono 60 secondes.\nVite!";
                        case DataMaster.LanguageType.Indonesian: return "Ini adalah Mode Waktu 60 Detik.\nBergegaslah!";
                        case DataMaster.LanguageType.Thai: return "คุณมีเวลาแค่ 60 วินาทีในโหมดนี้\nเร็วเข้า!";
                        case DataMaster.LanguageType.Arabic: return "هذا وضع محدد بـ 60 ثانية.\nأسرع!";
                        case DataMaster.LanguageType.Vietnamese: return "Đây là chế độ thời gian 60 giây.\nNhanh nào!";
                        default: return "Clear in under 60 sec\nHurry up!";
                    }

                }

            // English and default describe one mission following another, while several other
            // cases contain the digit 2. The block takes no mission count, so the number in those
            // texts is fixed.
            case TextCode.ChainMission:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "There will be another mission after the first one";
                        case DataMaster.LanguageType.Korean: return "2개의 미션이 연속으로 나오는 스테이지예요!";
                        case DataMaster.LanguageType.ChineseSm: return "连续出现2个任务的关卡！";
                        case DataMaster.LanguageType.ChineseTr: return "2個任務連續進行的關卡！";
                        case DataMaster.LanguageType.Japanese: return "二つのミッションが連続で出現するステージだよ！";
                        case DataMaster.LanguageType.Spanish: return "¡En esta fase tienes que completar 2 misiones seguidas!";
                        case DataMaster.LanguageType.Portuguese: return "Neste nível, é necessário completar 2 missões seguidas!";
                        case DataMaster.LanguageType.Russian: return "На этом уровне нужно выполнить 2 задания подряд!";
                        case DataMaster.LanguageType.Italian: return "In questo livello devi completare 2 missioni consecutive!";
                        case DataMaster.LanguageType.German: return "In diesem Level musst du 2 Missionen hintereinander schaffen!";
                        case DataMaster.LanguageType.French: return "Dans ce niveau, vous devez terminer 2 missions d'affilée!";
                        case DataMaster.LanguageType.Indonesian: return "Pada tahap ini, Anda harus menyelesaikan 2 misi berturut-turut!";
                        // The Thai literal ends with a space and has no closing exclamation mark;
                        // both are returned as written.
                        case DataMaster.LanguageType.Thai: return "ในด่านนี้ คุณต้องทำ 2 ภารกิจให้สำเร็จในครั้งเดียว ";
                        case DataMaster.LanguageType.Arabic: return "في هذه المرحلة، عليك أن تنهي مهمتين في صف!";
                        case DataMaster.LanguageType.Vietnamese: return "Ở màn chơi này, bạn phải hoàn thành 2 nhiệm vụ liên tiếp!";
                        default: return "There will be another mission after the first one";
                    }

                }

            // The first of thirty-five tutorial texts. Every tutorial block returns fixed literals
            // with no parameters, so any numbers in them are plain text.
            case TextCode.Tutorial1:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Gather the shown number of Spookiz!";
                        case DataMaster.LanguageType.Korean: return "제시한 숫자의 스푸키즈를 모아 주세요!";
                        case DataMaster.LanguageType.ChineseSm: return "收集提示数字的妖怪！";
                        case DataMaster.LanguageType.ChineseTr: return "收集所提示數量的妖怪！";
                        case DataMaster.LanguageType.Japanese: return "表示された数字のスプーキッズを集めてね！";
                        case DataMaster.LanguageType.Spanish: return "¡Reúne el número de Spookiz necesario!";
                        case DataMaster.LanguageType.Portuguese: return "Reúne a quantidade indicada de Spookiz!";
                        case DataMaster.LanguageType.Russian: return "Собери указанное число Spookiz!";
                        case DataMaster.LanguageType.Italian: return "Riunisci il numero di Spookiz mostrato.";
                        case DataMaster.LanguageType.German: return "Sammle die angezeigte Anzahl Spookiz!";
                        case DataMaster.LanguageType.French: return "Reliez le nombre de Spookiz indiqué!";
                        case DataMaster.LanguageType.Indonesian: return "Kumpulkan jumlah Spookiz seperti yang ditampilkan!";
                        case DataMaster.LanguageType.Thai: return "รวบรวมให้เท่ากับตัวเลขที่แสดงของสปูกีส์!";
                        case DataMaster.LanguageType.Arabic: return "اجمع الرقم الموضح من Spookiz!";
                        case DataMaster.LanguageType.Vietnamese: return "Thu thập con số hiển thị của Spookiz!";
                        default: return "Gather the shown number of Spookiz!";
                    }

                }

            // English and default both return "Connect as many as you can for a high score!".
            case TextCode.Tutorial2:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect as many as you can for a high score!";
                        case DataMaster.LanguageType.Korean: return "더 많이 연결해 보세요! 더 큰 점수를 얻을 수 있어요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接更多！获取更高的分数！";
                        case DataMaster.LanguageType.ChineseTr: return "連接更多！獲得更高分！";
                        case DataMaster.LanguageType.Japanese: return "もっとたくさんつなげてハイスコアを目指そう！";
                        case DataMaster.LanguageType.Spanish: return "¡Une tantos como puedas para conseguir una puntuación alta!";
                        case DataMaster.LanguageType.Portuguese: return "Combina o maior número possível para conseguires altas pontuações!";
                        case DataMaster.LanguageType.Russian: return "Соедини как можно больше мордочек, чтобы побить рекорд!";
                        case DataMaster.LanguageType.Italian: return "Collegane il più possibile per ottenere un punteggio elevato!";
                        case DataMaster.LanguageType.German: return "Kombiniere so viele du kannst, um dir den Highscore zu holen!";
                        case DataMaster.LanguageType.French: return "Reliez-en autant que possible pour un meilleur score!";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan sebanyak yang kamu bisa untuk mencapai skor tinggi!";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงให้มากที่สุดเท่าที่คุณจะทำได้เพื่อคะแนนสูงสุด!";
                        case DataMaster.LanguageType.Arabic: return "وصل أكثر لتحقيق نتائج عالية!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối nhiều nhất có thể để đạt được điểm số cao!";
                        default: return "Connect as many as you can for a high score!";
                    }

                }

            // The ranges in Tutorial3 to Tutorial6 run 6–7, 8–9, 10–14, then more than 15. Traced
            // through the English texts, a 9-link chain falls in Tutorial4's range and an 11-link
            // chain in Tutorial5's. These numbers are literal text and are not read from any game
            // rule.
            case TextCode.Tutorial3:
                {
                    
                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you connect 6~7 of the same color, you can create a Blue Magic Marble!";
                        case DataMaster.LanguageType.Korean: return "같은색을 6~7개 연결하면 파랑색 폭탄이 생겨요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接6~7个相同颜色就可以形成蓝色炸弹！";
                        case DataMaster.LanguageType.ChineseTr: return "連接6~7個相同顏色，形成藍色炸彈！";
                        case DataMaster.LanguageType.Japanese: return "同じ色を6~7個とつなげると青ボムができるよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Si unes 6~7 del mismo color, podrás crear una bomba Azul!";
                        case DataMaster.LanguageType.Portuguese: return "Se combinares 6~7 da mesma cor, podes criar uma bomba Azul!";
                        // Digits and words are stored exactly as typed in this literal, including
                        // how they are spaced; GetText returns it without any formatting.
                        case DataMaster.LanguageType.Russian: return "Соединив 6или 7объектов одного цвета, ты создашь бомбу «Синяя»!";
                        case DataMaster.LanguageType.Italian: return "Se ne abbini 6 o 7 dello stesso colore, puoi creare una bomba Blu!";
                        case DataMaster.LanguageType.German: return "Wenn du 6 oder 7 der gleichen Farbe verbindest, kannst du die folgende Art Bomben herstellen: Blau...";
                        case DataMaster.LanguageType.French: return "Si vous en reliez 6 ou 7 de la même couleur, vous pouvez créer une bombe Bleue!";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu menghubungkan 6 atau 7 warna yang sama, kamu bisa membuat bom Biru!";
                        case DataMaster.LanguageType.Thai: return "หากคุณเชื่อมโยงได้ 6 หรือ 7 ของสีเดียวกัน คุณสามารถสร้างระเบิด น้ำเงิน  ได้!";
                        case DataMaster.LanguageType.Arabic: return "إذا وصلت 6 أو 7 من نفس اللون، يمكنك إنشاء وسوبر قنبلة!";
                        case DataMaster.LanguageType.Vietnamese: return "Nếu kết nối được 6 hoặc 7 ô cùng màu, bạn có thể tạo một quả bom Xanh!";
                        default: return "If you connect 6~7 of the same color, you can create a Blue Magic Marble!";
                    }

                }

            // The second range, 8–9. Its English wording matches Tutorial3 apart from the numbers
            // and the colour name.
            case TextCode.Tutorial4:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you connect 8~9 of the same color, you can create a Orange Magic Marble!";
                        case DataMaster.LanguageType.Korean: return "같은색을 8~9개 연결하면 주황색 폭탄이 생겨요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接8~9个相同颜色就可以形成橙色炸弹！";
                        case DataMaster.LanguageType.ChineseTr: return "連接8~9個相同顏色，形成橙色炸彈！";
                        case DataMaster.LanguageType.Japanese: return "同じ色を8~9個とつなげるとオレンジボムができるよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Si unes 8~9 del mismo color, podrás crear una bomba Naranja!";
                        case DataMaster.LanguageType.Portuguese: return "Se combinares 8~9 da mesma cor, podes criar uma bomba Laranja!";
                        case DataMaster.LanguageType.Russian: return "Соединив 8или 9объектов одного цвета, ты создашь бомбу «Оранжевая»!";
                        case DataMaster.LanguageType.Italian: return "Se ne abbini 8 o 9 dello stesso colore, puoi creare una bomba Arancione!";
                        case DataMaster.LanguageType.German: return "Wenn du 8 oder 9 der gleichen Farbe verbindest, kannst du die folgende Art Bomben herstellen: Orange…";
                        case DataMaster.LanguageType.French: return "Si vous en reliez 8ou9 de la même couleur, vous pouvez créer une bombe Orange!";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu menghubungkan 8 atau 9 warna yang sama, kamu bisa membuat bom Jingga!";
                        case DataMaster.LanguageType.Thai: return "หากคุณเชื่อมโยงได้ 8 หรือ 9 ของสีเดียวกัน คุณสามารถสร้างระเบิด ส้ม  ได้!";
                        case DataMaster.LanguageType.Arabic: return "إذا وصلت 8 أو 9 من نفس اللون، يمكنك إنشاء برتقالي قنبلة!";
                        case DataMaster.LanguageType.Vietnamese: return "Nếu kết nối được 8 hoặc 9 ô cùng màu, bạn có thể tạo một quả bom Cam!";
                        default: return "If you connect 8~9 of the same color, you can create a Orange Magic Marble!";
                    }

                }

            // The third range, 10–14.
            case TextCode.Tutorial5:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you connect 10~14 of the same color, you can create a Purple Magic Marble!";
                        case DataMaster.LanguageType.Korean: return "같은색을 10~14개 연결하면 보라색 폭탄이 생겨요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接10~14个相同颜色就可以形成紫色炸弹！";
                        case DataMaster.LanguageType.ChineseTr: return "連接10~14個相同顏色，形成紫色炸彈！";
                        case DataMaster.LanguageType.Japanese: return "同じ色を10~14個とつなげると紫ボムができるよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Si unes 10~14 del mismo color, podrás crear una bomba Morado!";
                        case DataMaster.LanguageType.Portuguese: return "Se combinares 10~14 da mesma cor, podes criar uma bomba  Roxo!";
                        case DataMaster.LanguageType.Russian: return "Соединив 10или 14объектов одного цвета, ты создашь бомбу «Фиолетовая»!";
                        case DataMaster.LanguageType.Italian: return "Se ne abbini 10 o 14 dello stesso colore, puoi creare una bomba Viola!";
                        case DataMaster.LanguageType.German: return "Wenn du 10 oder 14 der gleichen Farbe verbindest, kannst du die folgende Art Bomben herstellen: Lila…";
                        case DataMaster.LanguageType.French: return "Si vous en reliez 10ou14 de la même couleur, vous pouvez créer une bombe Violette!";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu menghubungkan 10 atau 14 warna yang sama, kamu bisa membuat bom Ungu!";
                        // The Arabic case label sits on this same source line, after the Thai
                        // return. It is still a separate case and must be found here when editing.
                        case DataMaster.LanguageType.Thai: return "หากคุณเชื่อมโยงได้ 10 หรือ 14 ของสีเดียวกัน คุณสามารถสร้างระเบิด ม่วง ได้!";                        case DataMaster.LanguageType.Arabic: return "إذا وصلت 10 أو 14 من نفس اللون، يمكنك إنشاء  أرجواني قنبلة!";
                        // The Vietnamese case and default share this line.
                        case DataMaster.LanguageType.Vietnamese: return "Nếu kết nối được 10 hoặc 14 ô cùng màu, bạn có thể tạo một quả bom Tím!"; default: return "If you connect 10~14 of the same color, you can create a Purple Magic Marble!";
                    }

                }

            // The top tier. English and default say "more than 15", while most other cases write
            // "15+".
            case TextCode.Tutorial6:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you connect more than 15 of the same color, you can create a Super Magic Marble!";
                        case DataMaster.LanguageType.Korean: return "같은색을 15개 이상 연결하면 슈퍼폭탄이 생겨요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接15+个相同颜色就可以形成超级炸弹！";
                        case DataMaster.LanguageType.ChineseTr: return "連接15+個相同顏色，形成超級炸彈！";
                        case DataMaster.LanguageType.Japanese: return "同じ色を15+個以上とつなげるとスーパーボムができるよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Si unes 15+ del mismo color, podrás crear una bomba Súper!";
                        case DataMaster.LanguageType.Portuguese: return "Se combinares 15+ da mesma cor, podes criar uma bomba Súper!";
                        case DataMaster.LanguageType.Russian: return "Соединив 15+ объектов одного цвета, ты создашь бомбу «Супер»!";
                        case DataMaster.LanguageType.Italian: return "Se ne abbini 15+ dello stesso colore, puoi creare una bomba Super!";
                        case DataMaster.LanguageType.German: return "Wenn du 15+ der gleichen Farbe verbindest, kannst du die folgende Art Bomben herstellen: Super...";
                        case DataMaster.LanguageType.French: return "Si vous en reliez 15+ de la même couleur, vous pouvez créer une bombe Géante!";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu menghubungkan 15+ warna yang sama, kamu bisa membuat bom Super!";
                        // As in Tutorial5, the Arabic case label sits on this line after the Thai
                        // return.
                        case DataMaster.LanguageType.Thai: return "หากคุณเชื่อมโยงได้ 15+ ของสีเดียวกัน คุณสามารถสร้างระเบิด ซุปเปอร์ ได้!";                        case DataMaster.LanguageType.Arabic: return "إذا وصلت+15 من نفس اللون، يمكنك إنشاء أزرق قنبلة!";
                        // The Vietnamese case and default share this line, as in the blocks just
                        // above and below.
                        case DataMaster.LanguageType.Vietnamese: return "Nếu kết nối được 15+ ô cùng màu, bạn có thể tạo một quả bom Siêu Khủng!"; default: return "If you connect more than 15 of the same color, you can create a Super Magic Marble!";
                    }

                }

            // Four names separated by commas in a fixed order. In English that order, Blue,
            // Orange, Purple, Super, follows the colours named by Tutorial3 to Tutorial6.
            case TextCode.Tutorial7:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Blue, Orange, Purple, Super";
                        case DataMaster.LanguageType.Korean: return "파랑색,주황색,보라색,슈퍼";
                        case DataMaster.LanguageType.ChineseSm: return "蓝色、橙色、紫色、超级";
                        case DataMaster.LanguageType.ChineseTr: return "藍色、橙色、紫色、超級";
                        case DataMaster.LanguageType.Japanese: return "青、オレンジ、紫、スーパー";
                        case DataMaster.LanguageType.Spanish: return "Azul, Naranja, Morado, Súper";
                        case DataMaster.LanguageType.Portuguese: return "Azul, Laranja, Roxo, Súper";
                        case DataMaster.LanguageType.Russian: return "Синяя, Оранжевая, Фиолетовая, Супер";
                        case DataMaster.LanguageType.Italian: return "Blu, Arancione, Viola, Super";
                        case DataMaster.LanguageType.German: return "Blau, Orange, Lila, Super";
                        case DataMaster.LanguageType.French: return "Bleue, Orange, Violette, Géante";
                        case DataMaster.LanguageType.Indonesian: return "Biru, Jingga, Ungu, Super";
                        case DataMaster.LanguageType.Thai: return "น้ำเงิน ส้ม ม่วง ซุปเปอร์";
                        case DataMaster.LanguageType.Arabic: return "أزرق، برتقالي، أرجواني،وسوبر";
                        case DataMaster.LanguageType.Vietnamese: return "Xanh, Cam, Tím, Siêu Khủng";
                        default: return "Blue, Orange, Purple, Super";
                    }

                }

            // English and default both return "Connect tiles near a chest to break it open!".
            case TextCode.Tutorial8:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect tiles near a chest to break it open!";
                        case DataMaster.LanguageType.Korean: return "상자 주위를 연결해 상자를 파괴하세요.";
                        case DataMaster.LanguageType.ChineseSm: return "连接箱子周围以破坏箱子。";
                        case DataMaster.LanguageType.ChineseTr: return "連接箱子周圍以破壞箱子。";
                        case DataMaster.LanguageType.Japanese: return "箱の周りをつなげて箱を破壊しよう。";
                        case DataMaster.LanguageType.Spanish: return "¡Conecta casillas cerca del cofre para abrirlo!";
                        case DataMaster.LanguageType.Portuguese: return "Combina peças perto de um cofre para ele se abrir!";
                        case DataMaster.LanguageType.Russian: return "Соедини плитки около сундука, чтобы вскрыть его!";
                        case DataMaster.LanguageType.Italian: return "Collega le caselle accanto a un forziere per aprirlo!";
                        case DataMaster.LanguageType.German: return "Verbinde Kacheln neben Kisten, um diese zu öffnen!";
                        case DataMaster.LanguageType.French: return "Reliez des tuiles près d'un coffre pour l'ouvrir!";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan kotak di dekat peti harta untuk membukanya!";
                        // The Arabic case label again shares this line with the Thai return.
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงแผ่นใกล้ๆ หีบสมบัติเพื่อพังให้มันเปิดออก!";                        case DataMaster.LanguageType.Arabic: return "وصل أجزاء قريبة من الخزانة لتحطيمها وفتحها!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối các ô gần chiếc rương để mở nó ra!"; default: return "Connect tiles near a chest to break it open!";
                    }

                }

            // From here to Tutorial34, most blocks put the Vietnamese case and default on one
            // line. The behaviour is the same as in blocks that use separate lines.
            case TextCode.Tutorial9:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Break the chests to escape!";
                        case DataMaster.LanguageType.Korean: return "상자를 깨뜨려 탈출시켜주세요!";
                        case DataMaster.LanguageType.ChineseSm: return "破坏箱子逃出升天！";
                        case DataMaster.LanguageType.ChineseTr: return "破壞箱子逃出升天！";
                        case DataMaster.LanguageType.Japanese: return "箱を壊して脱出させよう！";
                        case DataMaster.LanguageType.Spanish: return "¡Rompe los cofres para escapar!";
                        case DataMaster.LanguageType.Portuguese: return "Rebenta os cofres para escapares!";
                        case DataMaster.LanguageType.Russian: return "Взломай сундуки, чтобы сбежать!";
                        case DataMaster.LanguageType.Italian: return "Apri i forzieri per scappare!";
                        case DataMaster.LanguageType.German: return "Zerstöre die Kisten, um zu entkommen!";
                        case DataMaster.LanguageType.French: return "Ouvrez les coffres pour vous échapper!";
                        case DataMaster.LanguageType.Indonesian: return "Hancurkan peti hartanya untuk bisa keluar!";
                        case DataMaster.LanguageType.Thai: return "พังกล่องสมบัติเพื่อหลบหนี!";
                        case DataMaster.LanguageType.Arabic: return "حطم الخزائن وهرب!";
                        case DataMaster.LanguageType.Vietnamese: return "Phá vỡ những chiếc rương để trốn thoát!"; default: return "Break the chests to escape!";
                    }

                }

            // English and default both return "Connect the same colors to remove the spider
            // webs!".
            case TextCode.Tutorial10:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect the same colors to remove the spider webs!";
                        case DataMaster.LanguageType.Korean: return "같은색을 연결해 거미줄을 제거하세요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接相同颜色消除蜘蛛网！";
                        case DataMaster.LanguageType.ChineseTr: return "連接相同顏色消除蜘蛛網！";
                        case DataMaster.LanguageType.Japanese: return "同じ色をつなげてクモの巣を除去しよう！";
                        case DataMaster.LanguageType.Spanish: return "¡Conecta los mismos colores para eliminar las telarañas!";
                        case DataMaster.LanguageType.Portuguese: return "Combina cores idênticas para te livrares das teias de aranha!";
                        case DataMaster.LanguageType.Russian: return "Соедини предметы одного цвета, чтобы убрать паутину!";
                        case DataMaster.LanguageType.Italian: return "Abbina i colori uguali per eliminare le ragnatele!";
                        case DataMaster.LanguageType.German: return "Verbinde gleiche Farben, um die Spinnenweben zu entfernen!";
                        case DataMaster.LanguageType.French: return "Reliez les Spookiz de la même couleur pour éliminer les toiles d'araignée!";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan warna yang sama untuk menghilangkan jaring laba-laba!";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงสีเดียวกันเพื่อกำจัดไยแมงมุม!";
                        case DataMaster.LanguageType.Arabic: return "وصل نفس اللون لإزالة خيوط العنكبوت!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối các màu giống nhau để xóa mạng nhện!"; default: return "Connect the same colors to remove the spider webs!";
                    }

                }

            // English and default both return "Connect tiles with the same color as the prison to
            // destroy it!".
            case TextCode.Tutorial11:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect tiles with the same color as the prison to destroy it!";
                        case DataMaster.LanguageType.Korean: return "감옥과 같은색을 연결해 감옥을 파괴하세요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接与监狱相同的颜色，破坏监狱！";
                        case DataMaster.LanguageType.ChineseTr: return "連接與監獄相同的顏色以破壞監獄！";
                        case DataMaster.LanguageType.Japanese: return "牢屋と同じ色をつなげて牢屋を破壊しよう！";
                        case DataMaster.LanguageType.Spanish: return "¡Conecta las casillas del mismo color que la celda para destruirla!";
                        case DataMaster.LanguageType.Portuguese: return "Combina peças da cor da prisão para a destruíres!";
                        case DataMaster.LanguageType.Russian: return "Соедини плитки одного с тюрьмой цвета, чтобы уничтожить ее!";
                        case DataMaster.LanguageType.Italian: return "Collega le caselle dello stesso colore della prigione per distruggerla!";
                        case DataMaster.LanguageType.German: return "Verbinde Kacheln mit der gleichen Farbe wie das Gefängnis, um es zu zerstören!";
                        case DataMaster.LanguageType.French: return "Reliez des tuiles de la même couleur que la prison pour la détruire!";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan kotak dengan warna sama untuk menghancurkannya!";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงแผ่นสีเดียวกับเรือนจำเพื่อทำลายมัน!";
                        case DataMaster.LanguageType.Arabic: return "وصل بلاط من نفس اللون من السجن لتحطيمة!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối các ô cùng màu như nhà tù để tiêu diệt nó!"; default: return "Connect tiles with the same color as the prison to destroy it!";
                    }

                }

            // The ChineseSm and ChineseTr cases return the identical literal here.
            case TextCode.Tutorial12:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Push the ball down!";
                        case DataMaster.LanguageType.Korean: return "공을 밑으로 내리세요!";
                        case DataMaster.LanguageType.ChineseSm: return "向下移動球！";
                        case DataMaster.LanguageType.ChineseTr: return "向下移動球！";
                        case DataMaster.LanguageType.Japanese: return "ボールを下に落とそう！";
                        case DataMaster.LanguageType.Spanish: return "¡Empuja la bola hacia abajo!";
                        case DataMaster.LanguageType.Portuguese: return "Empurra a bola até ao fundo!";
                        case DataMaster.LanguageType.Russian: return "Столкни мяч вниз!";
                        case DataMaster.LanguageType.Italian: return "Spingi in basso la palla!";
                        case DataMaster.LanguageType.German: return "Drücke den Ball nach unten!";
                        case DataMaster.LanguageType.French: return "Faites descendre la balle!";
                        case DataMaster.LanguageType.Indonesian: return "Dorong bolanya ke bawah!";
                        case DataMaster.LanguageType.Thai: return "ดันลูกบอลให้ตกลงไป!";
                        case DataMaster.LanguageType.Arabic: return "ادفع الكرة لأسفل!";
                        case DataMaster.LanguageType.Vietnamese: return "Đẩy quả bóng xuống!"; default: return "Push the ball down!";
                    }

                }

            // English and default say "more than 3"; the number is literal text.
            case TextCode.Tutorial13:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect more than 3 to turn the number into 0.";
                        case DataMaster.LanguageType.Korean: return "3개이상 연결해 제시된 숫자를 0으로 만드세요.";
                        case DataMaster.LanguageType.ChineseSm: return "连接3个以上，将提示的数字变为0。";
                        case DataMaster.LanguageType.ChineseTr: return "連接3個以上將提示的數字變為0。";
                        case DataMaster.LanguageType.Japanese: return "3個以上つなげて表示された数字を0にしよう。";
                        case DataMaster.LanguageType.Spanish: return "Conecta más de 3 para que el número llegue a 0.";
                        case DataMaster.LanguageType.Portuguese: return "Combina mais de 3 para pores o número a 0.";
                        case DataMaster.LanguageType.Russian: return "Соедини более 3предметов, чтобы понизить число до 0.";
                        case DataMaster.LanguageType.Italian: return "Collegane più di 3 affinché il numero diventi 0.";
                        case DataMaster.LanguageType.German: return "Verbinde mehr als 3, damit die Zahl 0 wird.";
                        case DataMaster.LanguageType.French: return "Reliez plus de3 Spookiz pour que le nombre arrive à0.";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan lebih dari 3 untuk mengubah angka menjadi 0.";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงมากกว่า 3 เพื่อให้ตัวเลขกลายเป็น 0";
                        case DataMaster.LanguageType.Arabic: return "وصل أكثر من 3 ليتغير الرقم إلى 0.";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối nhiều hơn 3 để đưa con số về 0.";
                        default: return "Connect more than 3 to turn the number into 0.";
                    }

                }

            // Every literal in this block ends with a space, which the caller receives as part of
            // the string.
            case TextCode.Tutorial14:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "A Magic Marble reduces the number by 3. ";
                        case DataMaster.LanguageType.Korean: return "폭탄은 제시된 숫자를 3 감소시켜줍니다. ";
                        case DataMaster.LanguageType.ChineseSm: return "炸弹可以减少3提示数字。 ";
                        case DataMaster.LanguageType.ChineseTr: return "炸彈可以減少提示數字（3）。 ";
                        case DataMaster.LanguageType.Japanese: return "ボムは表示された数字を3減らしてくれるよ。 ";
                        case DataMaster.LanguageType.Spanish: return "Una bomba reduce el número en 3. ";
                        case DataMaster.LanguageType.Portuguese: return "As bombas restam 3 pontos ao número. ";
                        case DataMaster.LanguageType.Russian: return "Бомба уменьшает число на3. ";
                        case DataMaster.LanguageType.Italian: return "Una bomba riduce il numero di 3. ";
                        case DataMaster.LanguageType.German: return "Eine Bombe reduziert die Zahl um 3. ";
                        case DataMaster.LanguageType.French: return "Une bombe diminue le nombre de3. ";
                        case DataMaster.LanguageType.Indonesian: return "Satu bom mengurangi angka sebanyak 3. ";
                        case DataMaster.LanguageType.Thai: return "ระเบิดช่วยลดตัวเลขคราวละ 3 ";
                        case DataMaster.LanguageType.Arabic: return "تقلل القنبلة الرقم إلى 3. ";
                        case DataMaster.LanguageType.Vietnamese: return "Một quả bom sẽ làm giảm con số hiển thị đi 3 đơn vị. "; default: return "A Magic Marble reduces the number by 3. ";
                    }

                }

            // English and default both return "You need to connect more links than the number
            // shows.".
            case TextCode.Tutorial15:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "You need to connect more links than the number shows.";
                        case DataMaster.LanguageType.Korean: return "반드시 제시된 숫자 이상의 링크로 연결해야 합니다.";
                        case DataMaster.LanguageType.ChineseSm: return "必须连接提示数字以上的单位。";
                        case DataMaster.LanguageType.ChineseTr: return "必須連接所提示數字以上。";
                        case DataMaster.LanguageType.Japanese: return "必ず表示された数字以上のリンクでつなげてね。";
                        case DataMaster.LanguageType.Spanish: return "Tienes que conectar más Spookiz de los que indica el número.";
                        case DataMaster.LanguageType.Portuguese: return "Tens de combinar mais peças do que as indicadas pelo número.";
                        case DataMaster.LanguageType.Russian: return "Нужно соединить больше цепочек, чем написано.";
                        case DataMaster.LanguageType.Italian: return "Devi fare più collegamenti rispetto al numero mostrato.";
                        case DataMaster.LanguageType.German: return "Du musst mehr Kombinationen schaffen, als die Zahl anzeigt.";
                        case DataMaster.LanguageType.French: return "Vous devez effectuez plus de liens que le nombre indiqué.";
                        case DataMaster.LanguageType.Indonesian: return "Kamu harus membuat jumlah sambungan lebih banyak dari angka yang ditampilkan.";
                        case DataMaster.LanguageType.Thai: return "คุณต้องเชื่อมโยงลิงก์มากกว่าตัวเลขที่แสดง";
                        case DataMaster.LanguageType.Arabic: return "تحتاج إلى توصيل روابط أكثر مما يظهر العدد.";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn cần phải kết nối nhiều liên kết hơn con số hiển thị."; default: return "You need to connect more links than the number shows.";
                    }

                }

            // English and default both return the two-sentence text about Magic Marbles and the
            // capsule; the number 3 in it is literal.
            case TextCode.Tutorial16:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Magic Marbles reduce the number. Once you get below 3, a capsule opens.";
                        case DataMaster.LanguageType.Korean: return "폭탄은 연결 숫자를 줄이고,3이하일때 캡슐이 열립니다.";
                        case DataMaster.LanguageType.ChineseSm: return "炸弹可以减少连接数，且在3以下时打开胶囊。";
                        case DataMaster.LanguageType.ChineseTr: return "炸彈減少連接數量，在3以下時開啟膠囊。";
                        case DataMaster.LanguageType.Japanese: return "ボムはつなげる数字を減らし、3以下の場合はカプセルが並ぶよ。";
                        case DataMaster.LanguageType.Spanish: return "Las bombas reducen el número. Cuando baja de 3, se abre la cápsula.";
                        case DataMaster.LanguageType.Portuguese: return "As bombas baixam o número. Ao chegares a menos de 3, abre-se uma cápsula.";
                        case DataMaster.LanguageType.Russian: return "Бомбы уменьшают число. Когда оно опустится ниже3, капсула откроется.";
                        case DataMaster.LanguageType.Italian: return "Le bombe riducono il numero. Quando scendi sotto a 3 si apre una capsula.";
                        case DataMaster.LanguageType.German: return "Bomben reduzieren diese Zahl. Sobald sie unter 3 fällt, öffnet sich eine Kapsel.";
                        case DataMaster.LanguageType.French: return "Les bombes réduisent le nombre. Une fois inférieur à3, une capsule s'ouvre.";
                        case DataMaster.LanguageType.Indonesian: return "Bom akan mengurangi angka. Begitu kamu mendapatkan di bawah 3, sebuah kapsul akan terbuka.";
                        case DataMaster.LanguageType.Thai: return "ระเบิดช่วยลดตัวเลข เมื่อคุณได้น้อยกว่า 3 แคปซูลจะเปิดออก";
                        case DataMaster.LanguageType.Arabic: return "تقلل القنبلة الرقم. بمجرد أن يقل العدد عن 3 تفتح كبسولة.";
                        case DataMaster.LanguageType.Vietnamese: return "Bom sẽ làm giảm con số hiển thị. Sau khi con số hiển thị giảm xuống dưới 3, một viên nang sẽ mở ra."; default: return "Magic Marbles reduce the number. Once you get below 3, a capsule opens.";
                    }

                }

            // This block closes without the blank line the others have before the next case. Blank
            // lines have no effect on the switch.
            case TextCode.Tutorial17:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Pop the water drop before it turns red.";
                        case DataMaster.LanguageType.Korean: return "빨강색 물방울로 변하기 전에 터트려주세요.";
                        case DataMaster.LanguageType.ChineseSm: return "在变为红色水珠之前进行破坏。";
                        case DataMaster.LanguageType.ChineseTr: return "在變為紅色水珠之前破壞。";
                        case DataMaster.LanguageType.Japanese: return "赤いしずくに代わる前に壊してね。";
                        case DataMaster.LanguageType.Spanish: return "Haz estallar la gota de agua antes de que se ponga roja.";
                        case DataMaster.LanguageType.Portuguese: return "Rebenta a gota de água antes de ficar vermelha.";
                        case DataMaster.LanguageType.Russian: return "Заставь каплю лопнуть прежде, чем она покраснеет.";
                        case DataMaster.LanguageType.Italian: return "Scoppia la goccia d'acqua prima che diventi rossa.";
                        case DataMaster.LanguageType.German: return "Zerstöre den Wassertropfen, bevor er rot wird.";
                        case DataMaster.LanguageType.French: return "Éclatez la goutte d'eau avant qu'elle ne devienne rouge.";
                        case DataMaster.LanguageType.Indonesian: return "Pecahkan butiran air sebelum ia berubah menjadi merah.";
                        case DataMaster.LanguageType.Thai: return "แตะหยดน้ำให้แตกตัวก่อนกลายเป็นสีแดง";
                        case DataMaster.LanguageType.Arabic: return "أطلق قطرة الماء قبل أن يتحول اللون إلى الأحمر.";
                        case DataMaster.LanguageType.Vietnamese: return "Kích nổ giọt nước trước khi nó chuyển sang màu đỏ."; default: return "Pop the water drop before it turns red.";
                    }
                }

            // English and default both return "Once the water drop turns red, a new water drop is
            // created.".
            case TextCode.Tutorial18:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Once the water drop turns red, a new water drop is created.";
                        case DataMaster.LanguageType.Korean: return "빨강색 물방울이 되면 새로운 물방울이 만들어집니다.";
                        case DataMaster.LanguageType.ChineseSm: return "变为红色水珠后将形成的新的水珠。";
                        case DataMaster.LanguageType.ChineseTr: return "變為紅色水珠後將形成新的水珠。";
                        case DataMaster.LanguageType.Japanese: return "赤いしずくになると、あたらしいしずくが作られるよ。";
                        case DataMaster.LanguageType.Spanish: return "Cuando el agua se vuelve roja, se crea una nueva gota de agua.";
                        case DataMaster.LanguageType.Portuguese: return "Quando a gota fica vermelha, cria-se outra gota de água.";
                        case DataMaster.LanguageType.Russian: return "Когда капля станет красной, на поле появится новая.";
                        case DataMaster.LanguageType.Italian: return "Quando la goccia d'acqua diventa rossa, se ne forma un'altra.";
                        case DataMaster.LanguageType.German: return "Sobald der Wassertropfen rot wird, erschafft er einen neuen Wassertropfen.";
                        case DataMaster.LanguageType.French: return "Une fois que la goutte d'eau est rouge, une nouvelle goutte se forme.";
                        case DataMaster.LanguageType.Indonesian: return "Begitu butiran air berubah menjadi merah, butiran air yang baru akan muncul.";
                        case DataMaster.LanguageType.Thai: return "เมื่ิอหยดน้ำกลายเป็นสีแดง หยดน้ำใหม่จะถูกสร้างขึ้น";
                        case DataMaster.LanguageType.Arabic: return "بمجرد تحول لون قطرة الماء إلى الأحمر، تتكون قطرة ماء جديدة.";
                        case DataMaster.LanguageType.Vietnamese: return "Khi giọt nước chuyển sang màu đỏ, một giọt nước mới sẽ được tạo ra."; default: return "Once the water drop turns red, a new water drop is created.";
                    }

                }

            // Every literal in this block ends with a space, as in Tutorial14.
            case TextCode.Tutorial19:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Ice spreads every turn. ";
                        case DataMaster.LanguageType.Korean: return "얼음은 매 턴마다 주위를 얼음으로 만듭니다. ";
                        case DataMaster.LanguageType.ChineseSm: return "冰块将在每回合冻结周围。 ";
                        case DataMaster.LanguageType.ChineseTr: return "冰塊會在每個回合凍結周圍。 ";
                        case DataMaster.LanguageType.Japanese: return "アイスは毎ターンごとに周りを凍らせるよ。 ";
                        case DataMaster.LanguageType.Spanish: return "El hielo se extiende a cada turno. ";
                        case DataMaster.LanguageType.Portuguese: return "O gelo cresce um bocadinho em todas as jogadas. ";
                        case DataMaster.LanguageType.Russian: return "Лед растет с каждым ходом. ";
                        case DataMaster.LanguageType.Italian: return "Il ghiaccio si diffonde a ogni turno. ";
                        case DataMaster.LanguageType.German: return "Eis breitet sich mit jedem Zug aus. ";
                        case DataMaster.LanguageType.French: return "La glace se propage à chaque tour. ";
                        case DataMaster.LanguageType.Indonesian: return "Es akan muncul setiap waktu. ";
                        case DataMaster.LanguageType.Thai: return "น้ำแข็งแผ่ขยายในทุกๆ ตา ";
                        case DataMaster.LanguageType.Arabic: return "ينتشر الجليد في كل لفة. ";
                        case DataMaster.LanguageType.Vietnamese: return "Băng sẽ lan ra sau mỗi lượt. "; default: return "Ice spreads every turn. ";
                    }

                }

            // English and default both return "Remove the ice as quickly as possible.".
            case TextCode.Tutorial20:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Remove the ice as quickly as possible.";
                        case DataMaster.LanguageType.Korean: return "빠르게 얼음을 제거해주세요.";
                        case DataMaster.LanguageType.ChineseSm: return "快速消除冰块。";
                        case DataMaster.LanguageType.ChineseTr: return "快速消除冰塊。";
                        case DataMaster.LanguageType.Japanese: return "すばやくアイスを除去してね。";
                        case DataMaster.LanguageType.Spanish: return "Elimina el hielo lo más rápido posible.";
                        case DataMaster.LanguageType.Portuguese: return "Elimina o gelo o mais depressa possível.";
                        case DataMaster.LanguageType.Russian: return "Как можно скорее убери лед.";
                        case DataMaster.LanguageType.Italian: return "Rimuovi il ghiaccio il prima possibile.";
                        case DataMaster.LanguageType.German: return "Entferne das Eis so schnell wie möglich.";
                        case DataMaster.LanguageType.French: return "Éliminez la glace aussi vite que possible.";
                        case DataMaster.LanguageType.Indonesian: return "Buang esnya secepat mungkin.";
                        case DataMaster.LanguageType.Thai: return "กำจัดน้ำแข็งให้เร็วมากที่สุดเท่าที่จะเป็นไปได้";
                        case DataMaster.LanguageType.Arabic: return "أزل الجليد بأسرع ما يمكن.";
                        case DataMaster.LanguageType.Vietnamese: return "Hủy bỏ băng càng nhanh càng tốt."; default: return "Remove the ice as quickly as possible.";
                    }

                }

            // The count of 3 tiles is literal text in every case.
            case TextCode.Tutorial21:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "When a snowball bursts, it turns 3 tiles around it into ice.";
                        case DataMaster.LanguageType.Korean: return "눈덩이가 터지면 주위를 3개의 얼음으로 만듭니다.";
                        case DataMaster.LanguageType.ChineseSm: return "雪球爆炸后将在周围形成3个冰块。";
                        case DataMaster.LanguageType.ChineseTr: return "雪球爆炸後將凍結周圍3個單位。";
                        case DataMaster.LanguageType.Japanese: return "雪玉が破裂すると、周りが3つのアイスになっちゃうよ。";
                        case DataMaster.LanguageType.Spanish: return "Cuando una bola de nieve explota, convierte 3 casillas a su alrededor en hielo.";
                        case DataMaster.LanguageType.Portuguese: return "Ao rebentarem, as bolas de neve congelam 3 peças ao seu redor.";
                        case DataMaster.LanguageType.Russian: return "Лопнув, снежок покрывает 3ближайшие плитки льдом.";
                        case DataMaster.LanguageType.Italian: return "Quando una palla di neve esplode, trasforma in ghiaccio 3 caselle attorno a sé.";
                        case DataMaster.LanguageType.German: return "Wenn ein Schneeball zerplatzt, überzieht er 3 benachbarte Kacheln mit Eis.";
                        case DataMaster.LanguageType.French: return "Lorsqu'une boule de neige éclate, 3tuiles se retrouvent sous l'emprise de la glace.";
                        case DataMaster.LanguageType.Indonesian: return "Saat bola salju muncul, ia akan mengubah 3 kotak menjadi es.";
                        case DataMaster.LanguageType.Thai: return "เมื่อลูกบอลหิมะแตกตัวออกจะทำให้ 3 แผ่นรอบๆ กลายเป็นน้ำแข็ง";
                        case DataMaster.LanguageType.Arabic: return "عندما تنفجر كرة الثلج ، تتحول 3 بلاطات حولها إلى جليد.";
                        case DataMaster.LanguageType.Vietnamese: return "Khi một quả cầu tuyết nổ sẽ biến 3 ô xung quanh thành băng."; default: return "When a snowball bursts, it turns 3 tiles around it into ice.";
                    }

                }

            // English and default both return "When the time bomb hits 0, the mission has failed.
            // Hurry!".
            case TextCode.Tutorial22:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "When the time bomb hits 0, the mission has failed. Hurry!";
                        case DataMaster.LanguageType.Korean: return "시간 폭탄이 0이되면 미션이 실패합니다. 서두르세요!";
                        case DataMaster.LanguageType.ChineseSm: return "时间炸弹变为0则任务失败，赶快行动！";
                        case DataMaster.LanguageType.ChineseTr: return "時間炸彈變為0則任務失敗，趕快行動！";
                        case DataMaster.LanguageType.Japanese: return "タイムボムが0になると、ミッション失敗になっちゃうよ。急いで！";
                        case DataMaster.LanguageType.Spanish: return "Cuando el temporizador llegue a 0, la misión habrá fracasado. ¡Date prisa!";
                        case DataMaster.LanguageType.Portuguese: return "Quando a bomba-relógio chega a 0, perdes. Não percas tempo!";
                        case DataMaster.LanguageType.Russian: return "Если таймер на бомбе дойдет до 0, задание будет провалено. Поспеши!";
                        case DataMaster.LanguageType.Italian: return "Quando la bomba a orologeria raggiunge lo 0, la missione è fallita. Fai in fretta!";
                        case DataMaster.LanguageType.German: return "Wenn die Zeitbombe bei 0 angekommen ist, ist die Mission fehlgeschlagen. Beeil dich!";
                        case DataMaster.LanguageType.French: return "Lorsque le compte à rebours atteint0, la mission est un échec. Vite!";
                        case DataMaster.LanguageType.Indonesian: return "Saat bom waktu mencapai 0, maka misi gagal. Bergegaslah!";
                        case DataMaster.LanguageType.Thai: return "เมื่อระเบิดเวลาถึง 0 ภาจกิจจะล้มเหลว เร็วเข้า!";
                        case DataMaster.LanguageType.Arabic: return "حينما تصل القنبلة للرقم 0، تفشل المهمة. أسرع!";
                        case DataMaster.LanguageType.Vietnamese: return "Khi quả bom hẹn giờ quay về 0, nhiệm vụ đã thất bại. Nhanh lên nào!"; default: return "When the time bomb hits 0, the mission has failed. Hurry!";
                    }

                }

            // English and default end with a space, and so do most other cases. The Korean literal
            // has no trailing space.
            case TextCode.Tutorial23:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect tiles near monsters to attack them. ";
                        case DataMaster.LanguageType.Korean: return "몬스터 주위를 연결해 공격하세요.";
                        case DataMaster.LanguageType.ChineseSm: return "连接怪物周边进行攻击。 ";
                        case DataMaster.LanguageType.ChineseTr: return "連接怪物周圍進行攻擊。 ";
                        case DataMaster.LanguageType.Japanese: return "モンスターの周りをつなげて攻撃するんだ！ ";
                        case DataMaster.LanguageType.Spanish: return "Conecta las casillas cerca de los monstruos para atacarlos. ";
                        case DataMaster.LanguageType.Portuguese: return "Ataca os monstros combinando peças perto deles. ";
                        case DataMaster.LanguageType.Russian: return "Соединяй плитки около чудовищ, чтобы атаковать их. ";
                        case DataMaster.LanguageType.Italian: return "Collega le caselle vicino ai mostri per attaccarli. ";
                        case DataMaster.LanguageType.German: return "Verbinde Kacheln neben Monstern, um sie anzugreifen. ";
                        case DataMaster.LanguageType.French: return "Reliez des tuiles près des monstres pour les attaquer. ";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan kotak di dekat para monster untuk menyerang mereka. ";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงแผ่นใกล้มอนสเตอร์เพื่อโจมตีพวกมัน ";
                        case DataMaster.LanguageType.Arabic: return "وصل البلاط القريب من الوحوش لمهاجمتهم. ";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối các ô gần quái vật để tấn công chúng. "; default: return "Connect tiles near monsters to attack them. ";
                    }

                }

            // English and default both return "Attack them with a Magic Marble to deal even more
            // damage.".
            case TextCode.Tutorial24:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Attack them with a Magic Marble to deal even more damage.";
                        case DataMaster.LanguageType.Korean: return "폭탄으로 공격하면 더 큰 데미지를 줍니다.";
                        case DataMaster.LanguageType.ChineseSm: return "使用炸弹攻击会造成更多伤害。";
                        case DataMaster.LanguageType.ChineseTr: return "炸彈攻擊可以造成更多的傷害。";
                        case DataMaster.LanguageType.Japanese: return "ボムで攻撃すると、もっと大きなダメージを与えられるよ。";
                        case DataMaster.LanguageType.Spanish: return "Atácalos con una bomba para hacerles aún más daño.";
                        case DataMaster.LanguageType.Portuguese: return "Utiliza bombas para ataques mais potentes.";
                        case DataMaster.LanguageType.Russian: return "Используй бомбу, чтобы нанести еще больше урона.";
                        case DataMaster.LanguageType.Italian: return "Attaccali con una bomba per infliggere ancora più danni.";
                        case DataMaster.LanguageType.German: return "Greife sie mit einer Bombe an, um noch mehr Schaden zu verursachen.";
                        case DataMaster.LanguageType.French: return "Attaquez-les avec une bombe pour infliger encore plus de dégâts.";
                        case DataMaster.LanguageType.Indonesian: return "Serang mereka dengan bom untuk menciptakan lebih banyak kerusakan.";
                        case DataMaster.LanguageType.Thai: return "โจมตีพวกมันด้วยระเบิดเพื่อสร้างความเสียหายให้มากขึ้น";
                        case DataMaster.LanguageType.Arabic: return "هاجمهم بالقنبلة لتسبب مزيدًا من الدمار.";
                        case DataMaster.LanguageType.Vietnamese: return "Tấn công chúng bằng một quả bom để gây sát thương nhiều hơn."; default: return "Attack them with a Magic Marble to deal even more damage.";
                    }

                }

            // The English literal uses a typographic apostrophe (’) rather than a plain one.
            // Whatever renders the string needs that glyph.
            case TextCode.Tutorial25:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "You can’t attack until the ice is gone.";
                        case DataMaster.LanguageType.Korean: return "얼음이 제거되기 전까진 공격을 할 수 없습니다.";
                        case DataMaster.LanguageType.ChineseSm: return "消除冰块前将无法攻击。";
                        case DataMaster.LanguageType.ChineseTr: return "消除冰塊前無法攻擊。";
                        case DataMaster.LanguageType.Japanese: return "アイスがなくなるまで攻撃はできないよ。";
                        case DataMaster.LanguageType.Spanish: return "No puedes atacar hasta que hayas eliminado el hielo.";
                        case DataMaster.LanguageType.Portuguese: return "Não podes atacar enquanto houver gelo.";
                        case DataMaster.LanguageType.Russian: return "Ты не можешь атаковать, пока не исчезнет лед.";
                        case DataMaster.LanguageType.Italian: return "Non puoi attaccare finché il ghiaccio non sarà sparito.";
                        case DataMaster.LanguageType.German: return "Du kannst erst angreifen, wenn das Eis weg ist.";
                        case DataMaster.LanguageType.French: return "Vous ne pouvez pas attaquer tant qu'il reste de la glace.";
                        case DataMaster.LanguageType.Indonesian: return "Kamu tidak bisa menyerang sebelum esnya hilang.";
                        case DataMaster.LanguageType.Thai: return "คุณไม่สามารถโจมตีได้จนกว่าน้ำแข็งจะหายไป";
                        case DataMaster.LanguageType.Arabic: return "لا يمكنك الهجوم إلى بعد التخلص من الجليد.";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn không thể tấn công cho đến khi băng biến mất."; default: return "You can’t attack until the ice is gone.";
                    }

                }

            // English and default both return "Use the Magic Marbles shown on the monsters to
            // remove the ice barrier!".
            case TextCode.Tutorial26:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Use the Magic Marbles shown on the monsters to remove the ice barrier!";
                        case DataMaster.LanguageType.Korean: return "몬스터에 표시된 구슬폭탄을 이용해 얼음막을 제거하세요!";
                        case DataMaster.LanguageType.ChineseSm: return "使用怪物显示的连珠炸弹消除冰罩！";
                        case DataMaster.LanguageType.ChineseTr: return "使用怪物標識的連珠炸彈消除冰罩！";
                        case DataMaster.LanguageType.Japanese: return "モンスターに表示されるボールボムを利用してアイスバリアを除去してね！";
                        case DataMaster.LanguageType.Spanish: return "¡Usa las bombas de canicas de los monstruos para eliminar la barrera de hielo!";
                        case DataMaster.LanguageType.Portuguese: return "Usa os berlindes-bomba que se veem nos monstros para destruir a barreira de gelo!";
                        case DataMaster.LanguageType.Russian: return "Используй бомбы-шарики, как на чудовищах, чтобы сломать ледяной барьер!";
                        case DataMaster.LanguageType.Italian: return "Usa le bombe di biglie mostrate sui mostri per rimuovere la barriera di ghiaccio!";
                        case DataMaster.LanguageType.German: return "Nutze die Murmelbomben, die an den Monstern angezeigt werden, um die Eisbarriere zu entfernen!";
                        case DataMaster.LanguageType.French: return "Utilisez les perles-bombes affichées sur les monstres pour briser la barrière de glace!";
                        case DataMaster.LanguageType.Indonesian: return "Gunakan bom bola yang muncul di atas monster untuk menghancurkan es!";
                        case DataMaster.LanguageType.Thai: return "ใช้ระเบิดลูกแก้วที่แสดงอยู่กับมอนสเตอร์เพื่อกำจัดกำแพงน้ำแข็ง!";
                        case DataMaster.LanguageType.Arabic: return "استخدم القنابل الرخامية الظاهرة على الوحوش لإزالة حاجز الجليد!";
                        case DataMaster.LanguageType.Vietnamese: return "Ném các quả bom bằng đá cẩm thạch trên các quái vật để loại bỏ rào chắn băng!"; default: return "Use the Magic Marbles shown on the monsters to remove the ice barrier!";
                    }

                }

            // English and default both return "Open the lock to rescue the teacher!".
            case TextCode.Tutorial27:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Open the lock to rescue the teacher!";
                        case DataMaster.LanguageType.Korean: return "자물쇠를 열어 선생님을 구출 해 주세요!";
                        case DataMaster.LanguageType.ChineseSm: return "开锁救出老师！";
                        case DataMaster.LanguageType.ChineseTr: return "開鎖救出老師！";
                        case DataMaster.LanguageType.Japanese: return "ロックを解除して先生を助けてあげて！";
                        case DataMaster.LanguageType.Spanish: return "¡Abre el candado para rescatar al profesor!";
                        case DataMaster.LanguageType.Portuguese: return "Abre o cadeado para libertares o professor!";
                        case DataMaster.LanguageType.Russian: return "Открой замок, чтобы спасти учителя!";
                        case DataMaster.LanguageType.Italian: return "Apri il lucchetto per salvare l'insegnante!";
                        case DataMaster.LanguageType.German: return "Öffne das Schloss, um den Lehrer zu retten!";
                        case DataMaster.LanguageType.French: return "Ouvrez la serrure pour sauver le professeur!";
                        case DataMaster.LanguageType.Indonesian: return "Buka kunci untuk menyelamatkan sang guru!";
                        case DataMaster.LanguageType.Thai: return "ปลดล็อคเพื่อช่วยเหลือคุณครู!";
                        case DataMaster.LanguageType.Arabic: return "افتح القفل لإنقاذ المعلم!";
                        case DataMaster.LanguageType.Vietnamese: return "Mở khóa để giải cứu giáo viên!"; default: return "Open the lock to rescue the teacher!";
                    }

                }

            // English and default both return "Make sure to connect more than the shown number to
            // open the lock!".
            case TextCode.Tutorial28:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Make sure to connect more than the shown number to open the lock!";
                        case DataMaster.LanguageType.Korean: return "반드시 제시된 숫자 이상으로 연결해 자물쇠를 여세요!";
                        case DataMaster.LanguageType.ChineseSm: return "必须连接提示数字以上进行开锁！";
                        case DataMaster.LanguageType.ChineseTr: return "必須連接所提示數字以上并開鎖！";
                        case DataMaster.LanguageType.Japanese: return "表示された数字以上の数をつなげてロックを解除するんだ！";
                        case DataMaster.LanguageType.Spanish: return "¡Asegúrate de conectar más del número indicado para abrir el candado!";
                        case DataMaster.LanguageType.Portuguese: return "Assegura-te de combinar um número superior ao indicado para abrires o cadeado!";
                        case DataMaster.LanguageType.Russian: return "Чтобы открыть замок, соедини больше предметов, чем написано!";
                        case DataMaster.LanguageType.Italian: return "Assicurati di fare più collegamenti rispetto al numero mostrato per aprire il lucchetto!";
                        case DataMaster.LanguageType.German: return "Verbinde mehr als die angezeigte Zahl, um das Schloss zu öffnen!";
                        case DataMaster.LanguageType.French: return "Assurez-vous de relier plus de tuiles qu'indiqué pour ouvrir la serrure!";
                        case DataMaster.LanguageType.Indonesian: return "Pastikan untuk menghubungkan lebih banyak dari jumlah yang ditampilkan untuk membuka kuncinya!";
                        case DataMaster.LanguageType.Thai: return "โปรดมั่นใจว่าได้เชื่อมโยงมากกว่าตัวเลขที่แสดงเพื่อปลดล็อค!";
                        case DataMaster.LanguageType.Arabic: return "تحقق من توصيل أكثر من العدد المحدد لفتح القفل!";
                        case DataMaster.LanguageType.Vietnamese: return "Đảm bảo kết nối nhiều hơn con số hiển thị để mở được khóa!"; default: return "Make sure to connect more than the shown number to open the lock!";
                    }

                }

            // English and default both return "You can connect several tiles at once and Magic
            // Marbles can be a great help.".
            case TextCode.Tutorial29:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "You can connect several tiles at once and Magic Marbles can be a great help.";
                        case DataMaster.LanguageType.Korean: return "여러 개를 동시에 연결할 수 있고,폭탄은 큰 도움을 줍니다.";
                        case DataMaster.LanguageType.ChineseSm: return "可以同时连接多个，炸弹会有很大的帮助。";
                        case DataMaster.LanguageType.ChineseTr: return "可以同時連接多個，炸彈會很有用。";
                        case DataMaster.LanguageType.Japanese: return "何個も同時につなげることができて、ボムはとっても役に立つんだ。";
                        case DataMaster.LanguageType.Spanish: return "Puedes conectar más Spookiz a la vez y las bombas pueden ser de gran ayuda.";
                        case DataMaster.LanguageType.Portuguese: return "Podes combinar várias peças ao mesmo tempo e as bombas podem ser de grande ajuda.";
                        case DataMaster.LanguageType.Russian: return "Ты можешь соединить несколько плиток за раз. И не забывай про бомбы!";
                        case DataMaster.LanguageType.Italian: return "Puoi collegare più caselle alla volta e le bombe possono tornarti utili.";
                        case DataMaster.LanguageType.German: return "Du kannst gleichzeitig mehrere Kacheln verbinden. Bomben sind dabei hilfreich.";
                        case DataMaster.LanguageType.French: return "Vous pouvez relier plusieurs tuiles à la fois et les bombes peuvent être d'une grande utilité.";
                        case DataMaster.LanguageType.Indonesian: return "Kamu bis menghubungkan beberapa kotak sekaligus dan bom bisa menjadi penolong yang berguna.";
                        case DataMaster.LanguageType.Thai: return "คุณสามารถเชื่อมโยงมากกว่าหลายๆ แผ่นในคราวเดียวและระเบิดเป็นตัวช่วยอย่างยอดเยี่ยม";
                        case DataMaster.LanguageType.Arabic: return "يمكنك توصيل بلاطات متعددة على الفور وستساعدك القنبلة للغاية.";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có thể kết nối nhiều ô cùng lúc và các quả bom có thể là một trợ giúp tuyệt vời."; default: return "You can connect several tiles at once and Magic Marbles can be a great help.";
                    }

                }

            // English and default say "at least 3"; the number is literal.
            case TextCode.Tutorial30:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect at least 3 quickly after another to get a combo.";
                        case DataMaster.LanguageType.Korean: return "3개 이상을 빠르게 연결해 콤보를 획득하세요.";
                        case DataMaster.LanguageType.ChineseSm: return "快速连接3个以上达成连击。";
                        case DataMaster.LanguageType.ChineseTr: return "快速連接3個以上完成連擊。";
                        case DataMaster.LanguageType.Japanese: return "3個以上をすばやくつなげてコンボを獲得しよう。";
                        case DataMaster.LanguageType.Spanish: return "Conecta grupos de 3 rápidamente uno detrás de otro para conseguir un combo.";
                        case DataMaster.LanguageType.Portuguese: return "Combina pelo menos 3 peças, umas logo a seguir às outras, para conseguires um combo.";
                        case DataMaster.LanguageType.Russian: return "Быстро соедини не менее 3предметов несколько раз подряд, чтобы провести комбо.";
                        case DataMaster.LanguageType.Italian: return "Collega velocemente almeno 3 caselle una dopo l'altra per ottenere una combo.";
                        case DataMaster.LanguageType.German: return "Verbinde schnell 3 nacheinander, um eine Kombo zu schaffen.";
                        case DataMaster.LanguageType.French: return "Reliez au moins3 Spookiz plusieurs fois de suite pour obtenir un combo.";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan setidaknya 3 kotak secara cepat untuk mendapat combo.";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงอย่างน้อย 3 ติดต่อกันอย่างรวดเร็วเพื่อสร้างคอมโบ";
                        case DataMaster.LanguageType.Arabic: return "وصل 3 على الأقل بسرعة واحد تلو الآخر للحصول على مجموعة.";
                        case DataMaster.LanguageType.Vietnamese: return "Nhanh chóng kết nối ít nhất 3 sau kết nối khác để có một combo."; default: return "Connect at least 3 quickly after another to get a combo.";
                    }

                }

            // English and default both return "If you bust a Magic Marble, you can get an even
            // bigger combo.".
            case TextCode.Tutorial31:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "If you bust a Magic Marble, you can get an even bigger combo.";
                        case DataMaster.LanguageType.Korean: return "폭탄구슬을 터트리면 더욱 큰 콤보를 획득합니다.";
                        case DataMaster.LanguageType.ChineseSm: return "炸弹连珠可以达成更大的连击。";
                        case DataMaster.LanguageType.ChineseTr: return "破壞炸彈連珠可以完成更大的連擊。";
                        case DataMaster.LanguageType.Japanese: return "ボムを爆発させると、もっと大きなコンボを獲得できるよ。";
                        case DataMaster.LanguageType.Spanish: return "Si explotas una bomba de canicas, puedes conseguir un combo aún mejor.";
                        case DataMaster.LanguageType.Portuguese: return "Se fizeres explodir um berlinde-bomba, o combo será ainda maior.";
                        case DataMaster.LanguageType.Russian: return "Если взорвешь бомбу-шарик, комбо получится еще больше.";
                        case DataMaster.LanguageType.Italian: return "Se distruggi una bomba di biglie, puoi ottenere una combo ancora più grande.";
                        case DataMaster.LanguageType.German: return "Wenn du eine Murmelbombe einsetzt, schaffst du eine noch größere Kombo.";
                        case DataMaster.LanguageType.French: return "Si vous faites exploser une perle-bombe, vous obtenez un combo encore plus important.";
                        case DataMaster.LanguageType.Indonesian: return "Jika kamu meledakkan bom bola, kamu bisa mendapat combo yang jauh lebih besar.";
                        case DataMaster.LanguageType.Thai: return "หากคุณใช้ระเบิดลูกแก้ว คุณอาจได้รับระเบิดลูกใหญ่ยิ่งกว่า";
                        case DataMaster.LanguageType.Arabic: return "إذا قمت بتخريب رخام قنبلة ، يمكنك الحصول على مجموعة أكبر.";
                        case DataMaster.LanguageType.Vietnamese: return "Nếu bạn kích nổ một quả bom cẩm thạch, bạn có thể có được một combo lớn hơn nữa."; default: return "If you bust a Magic Marble, you can get an even bigger combo.";
                    }

                }

            // A short reply, "understand!" in lower case for English and default. The Arabic case
            // is the only one with no exclamation mark.
            case TextCode.Tutorial32:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "understand!";
                        case DataMaster.LanguageType.Korean: return "이해했습니다!";
                        case DataMaster.LanguageType.ChineseSm: return "理解!";
                        case DataMaster.LanguageType.ChineseTr: return "理解!";
                        case DataMaster.LanguageType.Japanese: return "わかる!";
                        case DataMaster.LanguageType.Spanish: return "entender!";
                        case DataMaster.LanguageType.Portuguese: return "Compreendo!";
                        case DataMaster.LanguageType.Russian: return "Понимаю!";
                        case DataMaster.LanguageType.Italian: return "capire!";
                        case DataMaster.LanguageType.German: return "verstehen!";
                        case DataMaster.LanguageType.French: return "comprendre!";
                        case DataMaster.LanguageType.Indonesian: return "memahami!";
                        case DataMaster.LanguageType.Thai: return "เข้าใจ!";
                        case DataMaster.LanguageType.Arabic: return "تفهم";
                        case DataMaster.LanguageType.Vietnamese: return "hiểu không!"; default: return "understand!";

                    }

                }
            // This block starts right after the previous one's closing brace, with no blank line
            // between them. That does not change the switch.
            case TextCode.Tutorial33:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Connect more than the shown number!";
                        case DataMaster.LanguageType.Korean: return "제시하는 숫자 이상을 연결하세요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接提示数字以上！";
                        case DataMaster.LanguageType.ChineseTr: return "連接提示數量以上的單位！";
                        case DataMaster.LanguageType.Japanese: return "表示される数字以上の数だけつなげてね！";
                        case DataMaster.LanguageType.Spanish: return "¡Conecta más del número indicado!";
                        case DataMaster.LanguageType.Portuguese: return "Combina uma quantidade superior à indicada!";
                        case DataMaster.LanguageType.Russian: return "Соедини больше, чем написано!";
                        case DataMaster.LanguageType.Italian: return "Collegane di più del numero mostrato!";
                        case DataMaster.LanguageType.German: return "Verbinde mehr als die angezeigte Zahl!";
                        case DataMaster.LanguageType.French: return "Reliez plus de Spookiz qu'indiqué!";
                        case DataMaster.LanguageType.Indonesian: return "Hubungkan lebih banyak dari jumlah yang ditampilkan!";
                        case DataMaster.LanguageType.Thai: return "เชื่อมโยงให้มากกว่าตัวเลขที่แสดง!";
                        case DataMaster.LanguageType.Arabic: return "توصيل أكثر من العدد المحدد!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối nhiều hơn con số hiển thị!"; default: return "Connect more than the shown number!";
                    }

                }

            // Same wording as Tutorial35 but with 3 in place of 4; the two blocks are edited
            // separately.
            case TextCode.Tutorial34:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Try to match 3 or more Spookiz of the same color.";
                        case DataMaster.LanguageType.Korean: return "같은색의 스푸키즈를 3개이상 연결하세요.";
                        case DataMaster.LanguageType.ChineseSm: return "连接三个相同颜色的妖怪。";
                        case DataMaster.LanguageType.ChineseTr: return "連接三個相同顏色的妖怪。";
                        case DataMaster.LanguageType.Japanese: return "同じ色のスプーキッズを3個以上つなげよう。";
                        case DataMaster.LanguageType.Spanish: return "Intenta unir tres o más Spookiz del mismo color.";
                        case DataMaster.LanguageType.Portuguese: return "Tente conectar 3 ou mais Spookiz da mesma cor.";
                        case DataMaster.LanguageType.Russian: return "Попробуй соединить 3или более Spookiz одинакового цвета.";
                        case DataMaster.LanguageType.Italian: return "Cerca di abbinare 3 o più Spookiz dello stesso colore.";
                        case DataMaster.LanguageType.German: return "Versuche, mindestens 3 Spookiz derselben Farbe zu kombinieren.";
                        case DataMaster.LanguageType.French: return "Essayez de relier 3 Spookiz (ou plus) de la même couleur.";
                        case DataMaster.LanguageType.Indonesian: return "Coba pasangkan 3 atau lebih Spookiz yang berwarna sama.";
                        case DataMaster.LanguageType.Thai: return "ลองจับคู่ Spookiz ที่มีสีเดียวกันอย่างน้อย 3 ตัว";
                        case DataMaster.LanguageType.Arabic: return "جرب 3 مباريات أو أكثر مع Spookiz بنفس اللون.";
                        case DataMaster.LanguageType.Vietnamese: return "Cố gắng ghép 3 hoặc nhiều hơn Spookiz cùng màu."; default: return "Try to match 3 or more Spookiz of the same color.";
                    }

                }

            // The first of five title texts, all of which name Spookiz Link 2000 in most cases.
            case TextCode.TutorialTitle1:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Welcome to the creepy but cute Spookiz Link 2000.";
                        case DataMaster.LanguageType.Korean: return "오싹하고 귀여운 스푸키즈 링크2000에 오신걸 환영합니다.";
                        case DataMaster.LanguageType.ChineseSm: return "欢迎来到可爱又惊悚的“妖怪消消乐2000”。";
                        case DataMaster.LanguageType.ChineseTr: return "歡迎來到可愛驚悚的“妖怪消消樂2000”。";
                        case DataMaster.LanguageType.Japanese: return "ちょっぴり怖いけどキュートな「スプーキッズリンク2000」にようこそ。";
                        case DataMaster.LanguageType.Spanish: return "Bienvenido al escalofriantemente adorable Spookiz Link 2000.";
                        case DataMaster.LanguageType.Portuguese: return "Bem-vindo ao arrepiante mas giríssimo Spookiz Link 2000!";
                        case DataMaster.LanguageType.Russian: return "Добро пожаловать в страшно милую игру Spookiz Link 2000!";
                        case DataMaster.LanguageType.Italian: return "Benvenuti nel raccapricciante quanto dolcissimo Spookiz Link 2000.";
                        case DataMaster.LanguageType.German: return "Willkommen zum gruseligen, aber süßen „Spookiz Link 2000“.";
                        case DataMaster.LanguageType.French: return "Bienvenue sur «SpookizLink2000»: le jeu aussi adorable qu'effrayant.";
                        case DataMaster.LanguageType.Indonesian: return "Selamat datang di Spookiz Link 2000 yang seram tapi lucu.";
                        case DataMaster.LanguageType.Thai: return "ยินดีต้อนรับเข้าสู่ความสยองแฝงความน่ารัก Spookiz Link 2000";
                        case DataMaster.LanguageType.Arabic: return "نرحب بك في اللعبة التي تجمع بين البراعة والروعة Spookiz Link 2000";
                        case DataMaster.LanguageType.Vietnamese: return "Chào mừng đến với trò chơi Spookiz Link 2000 đáng sợ nhưng đáng yêu."; default: return "Welcome to the creepy but cute Spookiz Link 2000.";
                    }

                }
            // English and default both return "Match to clear missions in Spookiz Link 2000!".
            case TextCode.TutorialTitle2:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Match to clear missions in Spookiz Link 2000!";
                        case DataMaster.LanguageType.Korean: return "스푸키즈 링크2000은 같은 스푸키즈를 연결해 제시하는 미션을 클리어하는 게임입니다.!";
                        case DataMaster.LanguageType.ChineseSm: return "妖怪消消乐2000为连接妖怪完成任务的游戏！";
                        case DataMaster.LanguageType.ChineseTr: return "妖怪消消樂2000是連接妖怪，完成提示任務的益智遊戲！";
                        case DataMaster.LanguageType.Japanese: return "スプーキッズリンク2000は、同じスプーキッズをつなげて消していくミッションをクリアするゲームだよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Conecta Spookiz para completar las misiones de Spookiz Link 2000!";
                        case DataMaster.LanguageType.Portuguese: return "Combina personagens para completar missões em Spookiz Link 2000!";
                        case DataMaster.LanguageType.Russian: return "Соединяй предметы, чтобы пройти задания вSpookiz Link 2000!";
                        case DataMaster.LanguageType.Italian: return "Abbina per superare le missioni in Spookiz Link 2000!";
                        case DataMaster.LanguageType.German: return "Kombiniere, um Missionen in „Spookiz Link 2000“ abzuschließen!";
                        case DataMaster.LanguageType.French: return "Faites des combinaisons pour réussir des missions dans Spookiz Link2000!";
                        case DataMaster.LanguageType.Indonesian: return "Cocokkan untuk menyelesaikan misi di Spookiz Link 2000!";
                        case DataMaster.LanguageType.Thai: return "จับคู่เพื่อบรรลุภารกิจใน Spookiz Link 2000!";
                        case DataMaster.LanguageType.Arabic: return "إلعب لانهاء المهمات في Spookiz Link 2000!";
                        case DataMaster.LanguageType.Vietnamese: return "Kết nối để hoàn thành các nhiệm vụ trong Spookiz Link 2000!"; default: return "Match to clear missions in Spookiz Link 2000!";
                    }

                }
            // English and default both return "Spookiz Link 2000 brings you the joy of matching
            // links and creating Magic Marbles!".
            case TextCode.TutorialTitle3:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Spookiz Link 2000 brings you the joy of matching links and creating Magic Marbles!";
                        case DataMaster.LanguageType.Korean: return "링크를 연결하는 재미, 폭탄을 만드는 재미가 가득한 스푸키즈 링크2000을 즐겨보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "连接消除，制造炸弹，享受妖怪消消乐2000的乐趣吧！";
                        case DataMaster.LanguageType.ChineseTr: return "連接妖怪的樂趣，製造炸彈的體驗，樂趣無窮的妖怪學園！";
                        case DataMaster.LanguageType.Japanese: return "リンクをつなげる面白さ、ボムを作る面白さがいっぱいのスプーキッズリンク2000を楽しんでね！";
                        case DataMaster.LanguageType.Spanish: return "¡Con Spookiz Link 2000 podrás divertirte conectando Spookiz y crear bombas!";
                        case DataMaster.LanguageType.Portuguese: return "Spookiz Link 2000 oferece-te o prazer de combinar personagens para criar bombas!";
                        case DataMaster.LanguageType.Russian: return "Веселись в Spookiz Link 2000, соединяя цепочки и создавая бомбы!";
                        case DataMaster.LanguageType.Italian: return "Spookiz Link 2000 ti offre la gioia di creare collegamenti e bombe!";
                        case DataMaster.LanguageType.German: return "„Spookiz Link 2000“ bietet Spaß durch das Kombinieren von Elementen und Erschaffen von Bomben!";
                        case DataMaster.LanguageType.French: return "Éclatez-vous avec SpookizLink2000 en créant des combinaisons et des bombes!";
                        case DataMaster.LanguageType.Indonesian: return "Spookiz Link 2000 menjadikan pencocokan gambar dan membuat bom jadi menyenangkan!";
                        case DataMaster.LanguageType.Thai: return "Spookiz Link 2000 มอบความสนุก ของการจับคู่ลิงก์และสร้างระเบิด!";
                        case DataMaster.LanguageType.Arabic: return "لا تفوت مرح مباريات الربط وعمل القنابل مع Spookiz Link 2000!";
                        case DataMaster.LanguageType.Vietnamese: return "Spookiz Link 2000 giúp bạn giải trí bằng cách kết nối các liên kết và tạo các trái bom!"; default: return "Spookiz Link 2000 brings you the joy of matching links and creating Magic Marbles!";
                    }

                }

            // The longest English text in the table. Returned strings are never shortened, so a
            // caller showing it needs room for the full sentence in every language.
            case TextCode.TutorialTitle4:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "You can work on two different missions at the same time, or enjoy timed missions, where you have to complete your goal in 60 seconds!";
                        case DataMaster.LanguageType.Korean: return "두가지 이상의 미션을 수행하는 멀티미션, 60초 동안 미션을 완수 해야 하는 타임미션도 있어요!";
                        case DataMaster.LanguageType.ChineseSm: return "两个以上的多重任务，还有限时60秒的时间任务！";
                        case DataMaster.LanguageType.ChineseTr: return "執行兩個以上任務的多重任務，限時60秒的時間任務！";
                        case DataMaster.LanguageType.Japanese: return "2つ以上のミッションを遂行するマルチミッション、60秒以内にミッションをクリアしなければならないタイムミッションもあるよ！";
                        case DataMaster.LanguageType.Spanish: return "¡Puedes intentar cumplir dos misiones diferentes al mismo tiempo, o disfrutar de las misiones a contrarreloj en las que tendrás que conseguir tu objetivo en 60 segundos!";
                        case DataMaster.LanguageType.Portuguese: return "Podes levar a cabo duas missões ao mesmo tempo ou optar por missões com tempo limite, em cujo caso dispões de 60 segundos para atingir o teu objetivo!";
                        case DataMaster.LanguageType.Russian: return "Можешь выполнять два разных задания одновременно либо наслаждаться заданиями на время, где нужно достичь цели за 60секунд!";
                        case DataMaster.LanguageType.Italian: return "Puoi affrontare due missioni diverse contemporaneamente oppure metterti alla prova nelle missioni a tempo, dove hai 60 secondi per completare il tuo obiettivo!";
                        case DataMaster.LanguageType.German: return "Du kannst in zwei verschiedenen Missionen spielen oder dich zeitlich begrenzten Missionen stellen, in denen du dein Ziel innerhalb von 60 Sekunden erreichen musst!";
                        case DataMaster.LanguageType.French: return "Vous pouvez effectuer deux missions en même temps, ou vous amuser à faire des missions chronométrées où vous avez 60secondes pour réussir!";
                        case DataMaster.LanguageType.Indonesian: return "Kamu bisa mengerjakan dua misi berbeda sekaligus, atau menikmati misi berbatas waktu, di mana kamu harus menyelesaikan misi dalam 60 detik!";
                        case DataMaster.LanguageType.Thai: return "คุณสามารถทำภารกิจที่แตกต่างกันสองอย่างได้ในเวลาเดียวกัน หรือสนุกไปกับภารกิจจับเวลา ให้คุณได้บรรลุเป้าหมายใน 60 วินาที!";
                        case DataMaster.LanguageType.Arabic: return "يمكنك لعب مهمتين مختلفتين في نفس الوقت، أو الاستمتاع بمهمات مُحددة بوقت، حيث سيكون عليك أن تنهي مُهمتك في غضون 60 ثانية!";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn có thể chơi đồng thời hai nhiệm vụ khác nhau, hoặc chơi các nhiệm vụ có hẹn giờ, trong đó bạn phải hoàn thành mục tiêu trong 60 giây!"; default: return "You can work on two different missions at the same time, or enjoy timed missions, where you have to complete your goal in 60 seconds!";
                    }

                }

            // English and default both return "Are you ready to join the Spookiz for 2000 wild and
            // mysterious adventures?".
            case TextCode.TutorialTitle5:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Are you ready to join the Spookiz for 2000 wild and mysterious adventures?";
                        case DataMaster.LanguageType.Korean: return "자, 그럼 스푸키즈와 함께 2000개의 특별하고 신기한 모험을 떠나볼까요?";
                        case DataMaster.LanguageType.ChineseSm: return "现在就开始2000个特殊神奇的妖怪冒险吧！";
                        case DataMaster.LanguageType.ChineseTr: return "現在就和妖怪們一起出發，去體驗2000個特殊奇幻的冒險吧！";
                        case DataMaster.LanguageType.Japanese: return "さあ、スプーキッズといっしょに2000もの不思議な冒険に旅立とう！";
                        case DataMaster.LanguageType.Spanish: return "Únete a los Spookiz y vive 2000 aventuras descabelladas y misteriosas";
                        case DataMaster.LanguageType.Portuguese: return "Estás preparado para embarcar nas 2000 excitantes e misteriosas aventuras que esperam por ti em Spookiz?";
                        case DataMaster.LanguageType.Russian: return "Решишься ли ты присоединиться к Spookiz в 2000диких и мистических приключений?";
                        case DataMaster.LanguageType.Italian: return "Sei pronto per raggiungere gli Spookiz e lanciarti in 2000 avventure selvagge e misteriose?";
                        case DataMaster.LanguageType.German: return "Bist du bereit für die 2.000 wilden und geheimnisvollen Abenteuer in Spookiz?";
                        case DataMaster.LanguageType.French: return "Alors, ça vous dit de rejoindre les Spookiz au fil de 2000 aventures mystérieuses et incroyables?";
                        case DataMaster.LanguageType.Indonesian: return "Apa kamu siap bergabung dengan Spookiz dalam 2000 petualangan liar dan misterius?";
                        case DataMaster.LanguageType.Thai: return "คุณพร้อมเข้าร่วมสปูกีส์ สำหรับการผจญภัยเร้นลับและท้าทายกว่า 2000 รูปแบบหรือยัง?";
                        case DataMaster.LanguageType.Arabic: return "هل أنت مستعد لخوض مغامرات Spookiz for 2000 الشرسة والمثيرة؟";
                        case DataMaster.LanguageType.Vietnamese: return "Bạn đã sẵn sàng tham gia 2000 cuộc phiêu lưu hoang dã và bí ẩn trong Spookiz chưa?"; default: return "Are you ready to join the Spookiz for 2000 wild and mysterious adventures?";
                    }

                }


            // The name that pairs with ItemBombMText. English and default return "Cross Magic
            // Marble".
            case TextCode.ItemBombM:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Cross Magic Marble";
                        case DataMaster.LanguageType.Korean: return "십자폭탄";
                        case DataMaster.LanguageType.ChineseSm: return "十字炸弹";
                        case DataMaster.LanguageType.ChineseTr: return "十字炸彈";
                        case DataMaster.LanguageType.Japanese: return "クロスボム";
                        case DataMaster.LanguageType.Spanish: return "Bomba en cruz";
                        case DataMaster.LanguageType.Portuguese: return "Bomba cruzada";
                        case DataMaster.LanguageType.Russian: return "Крестовая бомба";
                        case DataMaster.LanguageType.Italian: return "Bomba incrociata";
                        case DataMaster.LanguageType.German: return "Kreuzbombe";
                        case DataMaster.LanguageType.French: return "Bombe Plus";
                        case DataMaster.LanguageType.Indonesian: return "Cross Bomb";
                        case DataMaster.LanguageType.Thai: return "ระเบิดกางเขน";
                        case DataMaster.LanguageType.Arabic: return "قنبلة عبور";
                        case DataMaster.LanguageType.Vietnamese: return "Bom Chữ Thập";
                        default: return "Cross Magic Marble";
                    }

                }

            // English and default both return "Removes one line across and one down.".
            case TextCode.ItemBombMText:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Removes one line across and one down.";
                        case DataMaster.LanguageType.Korean: return "가로세로 한줄을 없애줍니다.";
                        case DataMaster.LanguageType.ChineseSm: return "消除横竖一排";
                        case DataMaster.LanguageType.ChineseTr: return "消除一列一行。";
                        case DataMaster.LanguageType.Japanese: return "たてよこ一列を消してくれるよ。";
                        case DataMaster.LanguageType.Spanish: return "Elimina una línea en horizontal y otra en vertical.";
                        case DataMaster.LanguageType.Portuguese: return "Elimina uma fila na horizontal e outra na vertical.";
                        case DataMaster.LanguageType.Russian: return "Удаляет один ряд по вертикали и один по горизонтали.";
                        case DataMaster.LanguageType.Italian: return "Elimina una fila in orizzontale e una in verticale.";
                        case DataMaster.LanguageType.German: return "Entfernt eine Reihe vertikal und horizontal.";
                        case DataMaster.LanguageType.French: return "Élimine une ligne horizontale et une verticale.";
                        case DataMaster.LanguageType.Indonesian: return "Menghancurkan satu baris ke samping dan ke bawah.";
                        case DataMaster.LanguageType.Thai: return "กำจัดหนึ่งแถวแนวนอนและหนึ่งแนวตั้ง";
                        case DataMaster.LanguageType.Arabic: return "حذف سطر طولي وآخر أسفل.";
                        case DataMaster.LanguageType.Vietnamese: return "Loại bỏ một hàng ngang và một hàng bên dưới.";
                        default: return "Removes one line across and one down.";
                    }

                }


            // Only the English, Korean, ChineseSm, ChineseTr and Japanese cases have their own
            // wording. Every other case returns the English sentence directly.
            case TextCode.RewardStep:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Korean: return "동영상 시청후 아래 보상을 받으시겠습니까?";
                        case DataMaster.LanguageType.ChineseSm: return "在观看视频广告后获得以下奖励？";
                        case DataMaster.LanguageType.ChineseTr: return "在觀看視頻廣告後獲得以下獎勵？";
                        case DataMaster.LanguageType.Japanese: return "動画の広告を視聴した後、補償を受けますか?";
                        // From here to the Vietnamese case, each label returns the English
                        // literal. A translation placed here replaces it only for that one
                        // language.
                        case DataMaster.LanguageType.Spanish: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Portuguese: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Russian: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Italian: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.German: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.French: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Indonesian: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Thai: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Arabic: return "Get reward below after watching video Ad?";
                        case DataMaster.LanguageType.Vietnamese: return "Get reward below after watching video Ad?";
                        default: return "Get reward below after watching video Ad?";
                    }

                }

            // Only the Korean and Japanese cases differ. Every other case, English included,
            // returns the lower-case "shuffler".
            case TextCode.ItemShuffle:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "shuffler";
                        case DataMaster.LanguageType.Korean: return "섞기";
                        case DataMaster.LanguageType.ChineseSm: return "shuffler";
                        case DataMaster.LanguageType.ChineseTr: return "shuffler";
                        case DataMaster.LanguageType.Japanese: return "シャッフル";
                        case DataMaster.LanguageType.Spanish: return "shuffler";
                        case DataMaster.LanguageType.Portuguese: return "shuffler";
                        case DataMaster.LanguageType.Russian: return "shuffler";
                        case DataMaster.LanguageType.Italian: return "shuffler";
                        case DataMaster.LanguageType.German: return "shuffler";
                        case DataMaster.LanguageType.French: return "shuffler";
                        case DataMaster.LanguageType.Indonesian: return "shuffler";
                        case DataMaster.LanguageType.Thai: return "shuffler";
                        case DataMaster.LanguageType.Arabic: return "shuffler";
                        case DataMaster.LanguageType.Vietnamese: return "shuffler";
                        default: return "shuffler";
                    }

                }

            // As in ItemShuffle, only the Korean and Japanese cases hold their own text; all
            // others return the English sentence.
            case TextCode.ItemShuffleText:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Korean: return "화면의 모든 스푸키즈를 섞어줍니다!";
                        case DataMaster.LanguageType.ChineseSm: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.ChineseTr: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Japanese: return "画面内のすべてのスプ・キッズを混ぜてくれます。";
                        case DataMaster.LanguageType.Spanish: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Portuguese: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Russian: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Italian: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.German: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.French: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Indonesian: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Thai: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Arabic: return "shuffling all spookiz on the screen!";
                        case DataMaster.LanguageType.Vietnamese: return "shuffling all spookiz on the screen!";
                        default: return "shuffling all spookiz on the screen!";
                    }

                }
            // Only the Korean case differs; every other case returns the English line. The text is
            // identical to RankModeDesc3.
            case TextCode.RankModeDesc1:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Korean: return "최고 점수를 달성해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "Challenge the higest score!";
                        case DataMaster.LanguageType.ChineseTr: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Japanese: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Spanish: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Portuguese: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Russian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Italian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.German: return "Challenge the higest score!";
                        case DataMaster.LanguageType.French: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Indonesian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Thai: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Arabic: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Vietnamese: return "Challenge the higest score!";
                        default: return "Challenge the higest score!";
                    }

                }
            // Only the Korean case differs. The text is identical to RankModeDesc4.
            case TextCode.RankModeDesc2:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Korean: return "최고 링크를 달성해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "Challenge the higest link!";
                        case DataMaster.LanguageType.ChineseTr: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Japanese: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Spanish: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Portuguese: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Russian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Italian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.German: return "Challenge the higest link!";
                        case DataMaster.LanguageType.French: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Indonesian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Thai: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Arabic: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Vietnamese: return "Challenge the higest link!";
                        default: return "Challenge the higest link!";
                    }

                }
            // A full copy of the RankModeDesc1 block, so the two must be edited together to stay
            // alike.
            case TextCode.RankModeDesc3:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Korean: return "최고 점수를 달성해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "Challenge the higest score!";
                        case DataMaster.LanguageType.ChineseTr: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Japanese: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Spanish: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Portuguese: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Russian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Italian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.German: return "Challenge the higest score!";
                        case DataMaster.LanguageType.French: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Indonesian: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Thai: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Arabic: return "Challenge the higest score!";
                        case DataMaster.LanguageType.Vietnamese: return "Challenge the higest score!";
                        default: return "Challenge the higest score!";
                    }

                }
            // A full copy of the RankModeDesc2 block.
            case TextCode.RankModeDesc4:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Korean: return "최고 링크를 달성해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "Challenge the higest link!";
                        case DataMaster.LanguageType.ChineseTr: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Japanese: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Spanish: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Portuguese: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Russian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Italian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.German: return "Challenge the higest link!";
                        case DataMaster.LanguageType.French: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Indonesian: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Thai: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Arabic: return "Challenge the higest link!";
                        case DataMaster.LanguageType.Vietnamese: return "Challenge the higest link!";
                        default: return "Challenge the higest link!";
                    }

                }
            // Only the Korean case differs. This is the one rank description not shared with
            // another key.
            case TextCode.RankModeDesc5:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Korean: return "최고 콤보를 달성해 보세요!";
                        case DataMaster.LanguageType.ChineseSm: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.ChineseTr: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Japanese: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Spanish: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Portuguese: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Russian: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Italian: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.German: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.French: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Indonesian: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Thai: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Arabic: return "Challenge the higest combo!";
                        case DataMaster.LanguageType.Vietnamese: return "Challenge the higest combo!";
                        default: return "Challenge the higest combo!";
                    }

                }


            // Same wording as Tutorial34 but with 4 in place of 3. It is the last block and
            // matches the last enum member.
            case TextCode.Tutorial35:
                {

                    switch (lang)
                    {
                        case DataMaster.LanguageType.English: return "Try to match 4 or more Spookiz of the same color.";
                        case DataMaster.LanguageType.Korean: return "같은색의 스푸키즈를 4개이상 연결하세요.";
                        case DataMaster.LanguageType.ChineseSm: return "连接四个相同颜色的妖怪。";
                        case DataMaster.LanguageType.ChineseTr: return "連接四個相同顏色的妖怪。";
                        case DataMaster.LanguageType.Japanese: return "同じ色のスプーキッズを4個以上つなげよう。";
                        case DataMaster.LanguageType.Spanish: return "Intenta unir cuatro o más Spookiz del mismo color.";
                        case DataMaster.LanguageType.Portuguese: return "Tente conectar 4 ou mais Spookiz da mesma cor.";
                        case DataMaster.LanguageType.Russian: return "Попробуй соединить 4или более Spookiz одинакового цвета.";
                        case DataMaster.LanguageType.Italian: return "Cerca di abbinare 4 o più Spookiz dello stesso colore.";
                        case DataMaster.LanguageType.German: return "Versuche, mindestens 4 Spookiz derselben Farbe zu kombinieren.";
                        case DataMaster.LanguageType.French: return "Essayez de relier 4 Spookiz (ou plus) de la même couleur.";
                        case DataMaster.LanguageType.Indonesian: return "Coba pasangkan 4 atau lebih Spookiz yang berwarna sama.";
                        case DataMaster.LanguageType.Thai: return "ลองจับคู่ Spookiz ที่มีสีเดียวกันอย่างน้อย 4 ตัว";
                        case DataMaster.LanguageType.Arabic: return "جرب 4 مباريات أو أكثر مع Spookiz بنفس اللون.";
                        case DataMaster.LanguageType.Vietnamese: return "Cố gắng ghép 4 hoặc nhiều hơn Spookiz cùng màu."; default: return "Try to match 4 or more Spookiz of the same color.";
                    }

                }

        }

        // Reached only when code is not one of the named members, such as a value produced by
        // casting an out-of-range integer to TextCode, since every named member has a case that
        // returns. Callers then get an empty string, not null.
        return string.Empty;

    }

    #region Coupon

    /// <summary>
    /// Source of the coupon codes, one per line. It is read only on the first coupon check of each
    /// instance, so assigning a different asset afterwards has no effect on that instance.
    /// </summary>
    public TextAsset textAsset;
    /// <summary>
    /// Holds at most 3000 trimmed lines; slots past the asset's line count stay null. A null slot 0
    /// marks that loading has not happened yet. The field is per instance, not static, so each
    /// TextMaster component loads its own copy.
    /// </summary>
    private string[] couponTexts = new string[3000];

    /// <summary>
    /// Returns whether code equals one of the coupon lines from textAsset. Example: an asset with
    /// lines "A1", " B2 ", "C3" is stored as "A1", "B2", "C3" in slots 0 to 2 on the first call.
    /// Checking "B2" then compares slot 0, matches slot 1 and returns true, while "b2" returns
    /// false. The first call does the loading, so textAsset has to be assigned by then.
    /// </summary>
    public bool IsSucceesCouponCheck(string code)
    {
        // Split always returns at least one element, so after a load slot 0 holds a non-null
        // string and this block does not run again. Later changes to the asset's text are not seen
        // by this instance.
        if(couponTexts[0] == null)
        {
            // Splitting on Environment.NewLine uses the running platform's separator: "\r\n" on
            // Windows and "\n" elsewhere. On a non-Windows platform an asset saved with "\r\n"
            // still splits at "\n", leaving a "\r" on each line that the Trim below removes. With
            // StringSplitOptions.None, empty lines are kept as empty entries and still take a
            // slot.
            var lines = textAsset.text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            // Walks every split line, but the check below stops the copy once the array is full.
            for (int i = 0; i < lines.Length; ++i)
            {
                // Bounds the copy to the array size. A 3500-line asset fills slots 0 to 2999, and
                // the break drops the remaining 500 lines.
                if (i < couponTexts.Length)
                {
                    // Trim removes leading and trailing white space, stray carriage returns
                    // included, so " ABC \r" is stored as "ABC". The incoming code is not trimmed,
                    // so a code typed with a surrounding space does not match.
                    couponTexts[i] = lines[i].Trim();
                }
                else
                    break;
            }
        }

        // Scans all 3000 slots on every call, even when the asset had fewer lines; the null check
        // below skips the unused slots. The cost follows the array size, not the number of lines.
        for (int i = 0; i < couponTexts.Length; ++i)
        {
            // string.Equals(string) is an ordinal, case-sensitive comparison, so "abc" does not
            // match a stored "ABC". A null code makes Equals return false for every slot, and the
            // method returns false.
            if (couponTexts[i] != null && couponTexts[i].Equals(code))
                return true;
        }

        // No stored line equals the code. A successful check does not remove or mark the matching
        // line either, so the same code keeps returning true on later calls.
        return false;
    }

    #endregion
}

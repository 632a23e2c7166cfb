/*
 * Holds the UI strings as static fields that other scripts read directly, with English as the
 * default. Awake overwrites them with one language's set, chosen by appLanguage or, for MULTI, by
 * the device's system language. Because the fields are static, the chosen texts stay for the rest
 * of the session. Any script that reads them must run after this Awake, for example in Start as
 * the please-wait label does.
 */
using UnityEngine;

public class Words_Template : MonoBehaviour {
    /// <summary>
    /// Set in the inspector: MULTI follows the device language, ENGLISH keeps the defaults, and
    /// each other value forces its language.
    /// </summary>
    public Language appLanguage;

    /// <summary>
    /// These label markup color tags are the same in every language, and Awake leaves them alone.
    /// </summary>
    public static string color_yellow = "[F5D31AFF]";
    public static string color_white = "[FFFFFFFF]";

    /// <summary>
    /// These are the English texts; every Set method replaces each of these nine fields.
    /// </summary>
    public static string remove_ads = "Remove Ads";
    public static string cancel = "Cancel";
    public static string tired_ads = "Tired of watching ads every time?";
    public static string remove_it = "Remove It!";
    public static string app_launch = "Application will be launched in";

    public static string buy = "Buy";
    public static string restore_purchases = "Restore purchases";
    public static string get_pro = "Get PRO";
          
    public static string please_wait = "Please, wait";
       

    /// <summary>
    /// Each Words_Template that wakes rewrites the statics, so when there are several, the last one
    /// to wake decides the language.
    /// </summary>
    void Awake()
    {
        // There is no default branch, so any Language value not listed here keeps whatever the
        // statics currently hold.
        switch (appLanguage)
        {
            // Checks the system language against nine languages in turn. Chinese matches any of
            // its three system variants, and any other language falls through to the English
            // defaults.
            case Language.MULTI:
                if (Application.systemLanguage == SystemLanguage.Russian)
                    SetRussian();
                else
                    if (Application.systemLanguage == SystemLanguage.Japanese)
                    SetJapanese();
                else
                        if (Application.systemLanguage == SystemLanguage.French)
                            SetFrench();
                else
                        if (Application.systemLanguage == SystemLanguage.German)
                            SetGerman();
                else
                            if (Application.systemLanguage == SystemLanguage.Korean)
                                SetKorean();
                else
                                if (Application.systemLanguage == SystemLanguage.Portuguese)
                                    SetPortuguese();
                else
                                    if (Application.systemLanguage == SystemLanguage.Spanish)
                                        SetSpanish();
                else
                                        if (Application.systemLanguage == SystemLanguage.Italian)
                                            SetItalian();
                else
                                            if (Application.systemLanguage == SystemLanguage.Chinese ||
                                                Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                                                Application.systemLanguage == SystemLanguage.ChineseTraditional)
                                                SetChinese();
                break;
            case Language.CHINESE:
                SetChinese();
                break;

            // Does nothing here and relies on the English field initializers.
            case Language.ENGLISH:
                break;

            case Language.FRENCH:
                SetFrench();
                break;

            case Language.GERMAN:
                SetGerman();
                break;

            case Language.ITALIAN:
                SetItalian();
                break;

            case Language.JAPAN:
                SetJapanese();
                break;

            case Language.KOREAN:
                SetKorean();
                break;

            case Language.PORTUGUESE:
                SetPortuguese();
                break;

            case Language.RUSSIAN:
                SetRussian();
                break;

            case Language.SPANISH:
                SetSpanish();
                break;
        }
    }

    /// <summary>
    /// Russian texts. Any text added to the field list above needs a line in each Set method, or
    /// that language shows the English default for it.
    /// </summary>
    private void SetRussian()
    {
        remove_ads = "Убрать рекламу";
        cancel = "Отмена";
        tired_ads = "Устал каждый раз смотреть рекламу?";
        remove_it = "Убрать её!";
        app_launch = "Приложение будет запущено через";

        buy = "Купить";
        restore_purchases = "Восстановить покупки";
        get_pro = "PRO-версия";
                
        please_wait = "Пожалуйста, подождите";

    }

    /// <summary>
    /// Japanese texts, used for SystemLanguage.Japanese or Language.JAPAN.
    /// </summary>
    private void SetJapanese()
    {
        remove_ads = "広告を削除します";
        cancel = "キャンセル";
        tired_ads = "広告にはもううんざりしていますか？今すぐ削除したいですか？";
        remove_it = "広告を削除します";
        app_launch = "始めるために動画をご覧ください";

        buy = "買う";
        restore_purchases = "購入を復元";
        get_pro = "プロバージョンへ";
                
        please_wait = "少々お待ちください";

    }

    /// <summary>
    /// French texts, used for SystemLanguage.French or Language.FRENCH.
    /// </summary>
    private void SetFrench()
    {
        remove_ads = "Désactiver la pub";
        cancel = "Annuler";
        tired_ads = "Êtes-vous fatigué de toutes ces pubs? Désirez-vous les supprimer tout de suite?";
        remove_it = "Désactiver la pub";
        app_launch = "Lapplication sera lancée dans";

        buy = "Acheter";
        restore_purchases = "restaurer les achats";
        get_pro = "Obtenir Pro";
                
        please_wait = "Attendez, s'il vous plaît";

    }

    /// <summary>
    /// German texts, used for SystemLanguage.German or Language.GERMAN.
    /// </summary>
    private void SetGerman()
    {
        remove_ads = "Werbung beseitigen";
        cancel = "Abbrechen";
        tired_ads = "Sind Sie von allen diesen Anzeigen müde? Wollen Sie sie in diesem Augenblick entfernen?";
        remove_it = "Werbung beseitigen";
        app_launch = "Die Anwendung startet in";

        buy = "Kaufen";
        restore_purchases = "Einkäufe wiederherstelllen";
        get_pro = "Pro-Version erhalten";
                
        please_wait = "Bitte warten";

    }

    /// <summary>
    /// Korean texts, used for SystemLanguage.Korean or Language.KOREAN.
    /// </summary>
    private void SetKorean()
    {
        remove_ads = "광고를 제거합니다";
        cancel = "취소";
        tired_ads = "광고에싫증이났습니까? 지금광고를제거하시겠습니까?";
        remove_it = "광고를 제거합니다";
        app_launch = "앱은 후에 작동하기 시작됩니다";

        buy = "구매";
        restore_purchases = "구입 회복";
        get_pro = "프로 버전 받기";
                
        please_wait = "좀 기다려 주세요";

    }

    /// <summary>
    /// Portuguese texts, used for SystemLanguage.Portuguese or Language.PORTUGUESE.
    /// </summary>
    private void SetPortuguese()
    {
        remove_ads = "Eliminar a publicidade";
        cancel = "Cancelar";
        tired_ads = "Está cansado de todos esses anúncios? Quer removê-los agora mesmo?";
        remove_it = "Eliminar a publicidade";
        app_launch = "Application will be launched in";

        buy = "Comprar";
        restore_purchases = "Restaurar as compras";
        get_pro = "Obter versão Pro";
                
        please_wait = "Por favor, espere";

    }

    /// <summary>
    /// Spanish texts, used for SystemLanguage.Spanish or Language.SPANISH.
    /// </summary>
    private void SetSpanish()
    {
        remove_ads = "Suprimir la publicidad";
        cancel = "Cancelación";
        tired_ads = "¿Está harto de los anuncios? ¿Desea usted eliminarlos ahora?";
        remove_it = "Suprimir la publicidad";
        app_launch = "Application will be launched in";

        buy = "Comprar";
        restore_purchases = "Restaurar las compras";
        get_pro = "Obtener versión Pro";
                
        please_wait = "Por favor, espera";

    }

    /// <summary>
    /// Italian texts, used for SystemLanguage.Italian or Language.ITALIAN.
    /// </summary>
    private void SetItalian()
    {
        remove_ads = "Elimina la pubblicità";
        cancel = "Cancella";
        tired_ads = "Sei stanco di tutti questi annunci? Vorresti rimuoverli adesso?";
        remove_it = "Elimina la pubblicità";
        app_launch = "Application will be launched in";

        buy = "AQUISTA";
        restore_purchases = "Ripristina gli acquisti";
        get_pro = "Ottieni la versione Pro";
                
        please_wait = "Si prega di aspettare";

    }

    /// <summary>
    /// Chinese texts, used for Language.CHINESE or any of the three Chinese system languages.
    /// </summary>
    private void SetChinese()
    {
        remove_ads = "消除广告";
        cancel = "取消";
        tired_ads = "你厌倦了这些广告吗？现在要删除它们吗？";
        remove_it = "消除广告";
        app_launch = "应用程序将启动";

        buy = "購買";
        restore_purchases = "恢复购买";
        get_pro = "获得Pro版本";
                
        please_wait = "请稍等";
    }
}

/*
 * Localizes the user interface: each label field held by SceneManagement gets the string for the
 * current language written into it. relabel_texts builds a table of seven translations for each
 * piece of wording and picks the entry at used_language, so every table must keep the same
 * language order as the language-name table and the Languageflags sprites. Most labels exist
 * twice, a landscape object and one suffixed _P for portrait (the tile chooser uses _P and _L),
 * and both are filled from the same table so the two layouts match. The method must be called
 * again after used_language changes for these labels to follow it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using SpriteTile;
using UnityEngine.Purchasing;
using System.Xml.Serialization;

public partial class SceneManagement : ScriptsThatSaveLoad
{
    /// <summary>
    /// Rebuilds all translation tables as locals on every call, then assigns label texts section by
    /// section. Index order in every table follows texts_languages: English 0, German 1, Spanish 2,
    /// French 3, Italian 4, Russian 5, Portuguese 6. With seven entries per table, a used_language
    /// below 0 or above 6 throws ArgumentOutOfRangeException at the first lookup, before any label
    /// changes. A failure later, such as an object without a Text component, stops the method
    /// partway and leaves the remaining labels in the previous language. Adding a language means
    /// appending one entry to every table here and a flag sprite at the matching index.
    /// </summary>
    private void relabel_texts() //change this for more languages
    {
        // This table fixes the index order for all the others. Each name is written in its own
        // language, so the selector always shows a language under its native name whatever the
        // current choice is.
        List<string> texts_languages = create_stringlist( new string[] { "ENGLISH", "DEUTSCH", "ESPANOL", "FRANCAIS", "ITALIANO", "русский", "Português" });
        // Start-scene tables begin here. Each is read at the same index twice, once for the
        // landscape object and once for its _P twin further down.
        List<string> texts_start = create_stringlist( new string[] { "START", "START", "EMPECEMOS", "Démarrer", "Avviare", "Начать", "começar" });
        List<string> texts_help = create_stringlist( new string[] { "HELP", "HILFE", "AYUDA", "AIDE", "Aiuto", "Помогите", "Socorro" });
        List<string> texts_credits = create_stringlist( new string[] { "CREDITS", "IMPRESSUM", "créditos", "crédits", "CREDITI", "кредиты", "créditos" });
        List<string> texts_purchase = create_stringlist( new string[] { "PURCHASE", "KAUFEN", "Comprar", "Acheter", "Acquistare", "Приобрести", "compra" });
        // The "\n" after the heading keeps the note heading on its own line. The same table is
        // reused for the restore notes on both chooser purchase panels.
        List<string> texts_restore = create_stringlist( new string[] { "NOTE:\nThis app will seek to restore previous purchases on each app launch.", "HINWEIS:\nDiese App versucht bei jedem Neustart, vergangege Käufe wiederherzustellen.", "NOTA:\nEsta aplicación intentará restablecer las compras anteriores en cada lanzamiento de la aplicación.", "REMARQUE:\nCette application va chercher à restaurer les achats précédents à chaque lancement de l'application.", "NOTA:\nQuesta app cercherà di ripristinare gli acquisti precedenti su ogni avvio di app.", "ЗАМЕТКА:\nЭто приложение будет пытаться восстановить предыдущие покупки при каждом запуске приложения.", "NOTA:\nEste aplicativo irá procurar restaurar as compras anteriores em cada lançamento do aplicativo." });
        // Used only by the RestoreBtnTexts loop, which applies this one string to every object in
        // that collection.
        List<string> texts_restoreBtn = create_stringlist( new string[] { "RESTORE PURCHASES", "KAUF WIEDER HERSTELLEN", "RESTAURAR LAS COMPRAS", "RESTORE ACHATS", "RIPRISTINARE GLI ACQUISTI", "ВОССТАНОВИТЬ ПОКУПКИ", "RESTAURAR COMPRAS" });
        // The doubled "\n\n" separates the three sentences into visual paragraphs, so the label
        // needs enough height for five lines in each language.
        List<string> texts_ty_purchase = create_stringlist( new string[] { "THANK YOU FOR THE PURCHASE!\n\nFULL GAME IS ACTIVE\n\nPLEASE LEAVE A RATING OR REVIEW!", "DANKE FUER DEN KAUF!\n\nKOMPLETTES SPIEL IST JETZT AKTIV\n\nBITTE HINTERLASSE AUCH EINE BEWERTUNG!", "¡GRACIAS POR SU COMPRA!\n\nEL JUEGO COMPLETO ESTÁ ACTIVO\n\nPOR FAVOR, DEJE UNA CALIFICACIÓN O REVISIÓN!", "MERCI POUR L'ACHAT!\n\nLe jeu complet est actif\n\nVEUILLEZ LAISSER UNE COTATION OU UN EXAMEN!", "GRAZIE PER L'ACQUISTO!\n\nIL GIOCO COMPLETO È ATTIVO\n\nPER FAVORE, LASCIARE UN RATING O RIVEDERE!", "СПАСИБО ЗА ПОКУПКУ!\n\nПОЛНАЯ ИГРА АКТИВНО\n\nПОЖАЛУЙСТА, ОСТАВИТЕ РЕЙТИНГ ИЛИ ОБЗОР!", "OBRIGADO PELA COMPRA!\n\nO JOGO COMPLETO ESTÁ ATIVO\n\nPOR FAVOR, DEIXE UMA CLASSIFICAÇÃO OU REVISÃO!" });
        // The price is part of each literal rather than read from the store, so a price change
        // means editing all seven entries here and in texts_coffee. This table also labels both
        // chooser buy buttons and both unlock buttons on the delete dialog.
        List<string> texts_buybtn = create_stringlist( new string[] { "BUY FULL\nGAME (US$ 1.99)", "KAUFE VOLLES\nSPIEL (1,99 USD)", "COMPRAR COMPLETO\nJUEGO (US $ 1,99)", "ACHETER PLEIN\nJEU (1,99 USD)", "ACQUISTARE PIENO\nGIOCO (US $ 1,99)", "КУПИТЬ ПОЛНЫЙ\nИГРА (1,99 долл. США)", "COMPRE O JOGO\nCOMPLETO (US $ 1.99)" });
        // Shared by most of the back buttons: start scene, help, chooser, credits, tile chooser
        // and riddle screen. Changing one entry changes all of them in that language.
        List<string> texts_Back = create_stringlist( new string[] { "BACK", "ZURUECK", "REGRESAR", "REVENIR", "ritornare", "назад", "VOLTE" });
        // The line breaks are part of each translation, so the coffee button wraps at fixed points
        // chosen per language rather than by the button width.
        List<string> texts_coffee = create_stringlist( new string[] { "GIFT A\nCOFFEE\n(US$ 1.99)", "SCHENKE EINEN\nKAFFEE\n(1,99 USD)", "REGALO UN\nCAFÉ\n(US $ 1,99)", "CADEAU UNE\nCAFÉ\n(1,99 USD)", "REGALO UN\nCAFFÈ\n(US $ 1,99)", "ПОДАРОК КОФЕ\n\n(1,99 долл. США)", "PRESENTE UM\nCAFÉ\n(US $ 1.99)" });
        List<string> texts_BrowseHelpText = create_stringlist( new string[] { "BROWSING IMAGES:", "DURCHSUCHEN VON BILDERN:", "EXAMINAR IMÁGENES:", "NAVIGATION D'IMAGES:", "IMMAGINI DI NAVIGAZIONE:", "ПРОСМОТР ИЗОБРАЖЕНИЙ:", "NAVEGANDO IMAGENS:" });
        List<string> texts_PaintHelpText = create_stringlist( new string[] { "PAINTING IMAGES:", "BILDER MALEN:", "PINTANDO IMÁGENES:", "PEINTURE D'IMAGES:", "IMMAGINI DI PITTURA:", "ЖИВОТНЫЕ ИЗОБРАЖЕНИЯ:", "PINTANDO IMAGENS:" });

        //languages list
        Languagename_Text.GetComponent<Text>().text = texts_languages[used_language].ToUpper();
        Languageflag_Image.GetComponent<Image>().sprite = Languageflags[used_language];



        //start scene
        StartBtn_Text.GetComponent<Text>().text = texts_start[used_language].ToUpper();
        HelpBtn_Text.GetComponent<Text>().text = texts_help[used_language].ToUpper();
        CreditsBtn_Text.GetComponent<Text>().text = texts_credits[used_language].ToUpper();
        PurchaseBtn_Text.GetComponent<Text>().text = texts_purchase[used_language].ToUpper();
        Restore_Text.GetComponent<Text>().text = texts_restore[used_language].ToUpper();
        // This is the thank-you text shown after buying; it is set here regardless of purchase
        // state, and showing or hiding it is left to whatever code toggles the object.
        Bought_Text.GetComponent<Text>().text = texts_ty_purchase[used_language].ToUpper();
        BuyByn_Text.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();
        BackBtn_Text.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        // The landscape start-scene block ends here; the portrait block below must receive the
        // same eleven assignments, or the two layouts would disagree.
        CoffeeBtn_Text.GetComponent<Text>().text = texts_coffee[used_language].ToUpper();

        //start scene portrait
        Languagename_Text_P.GetComponent<Text>().text = texts_languages[used_language].ToUpper();
        // Languageflag_Image_P takes the same sprite as the landscape flag, so both layouts show
        // the same flag.
        Languageflag_Image_P.GetComponent<Image>().sprite = Languageflags[used_language];
        StartBtn_Text_P.GetComponent<Text>().text = texts_start[used_language].ToUpper();
        HelpBtn_Text_P.GetComponent<Text>().text = texts_help[used_language].ToUpper();
        CreditsBtn_Text_P.GetComponent<Text>().text = texts_credits[used_language].ToUpper();
        PurchaseBtn_Text_P.GetComponent<Text>().text = texts_purchase[used_language].ToUpper();
        Restore_Text_P.GetComponent<Text>().text = texts_restore[used_language].ToUpper();
        Bought_Text_P.GetComponent<Text>().text = texts_ty_purchase[used_language].ToUpper();
        BuyByn_Text_P.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();
        BackBtn_Text_P.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        CoffeeBtn_Text_P.GetComponent<Text>().text = texts_coffee[used_language].ToUpper();

        // Help panel headings and its back button; the help screen has its own back label object,
        // filled from the shared texts_Back table.
        BrowseHelpText.GetComponent<Text>().text = texts_BrowseHelpText[used_language].ToUpper();
        PaintHelpText.GetComponent<Text>().text = texts_PaintHelpText[used_language].ToUpper();
        HelpBackBtn_Text.GetComponent<Text>().text = texts_Back[used_language].ToUpper();

        // Portrait twins of the three help labels above.
        BrowseHelpText_P.GetComponent<Text>().text = texts_BrowseHelpText[used_language].ToUpper();
        PaintHelpText_P.GetComponent<Text>().text = texts_PaintHelpText[used_language].ToUpper();
        HelpBackBtn_Text_P.GetComponent<Text>().text = texts_Back[used_language].ToUpper();

        // Only German, index 1, has its own first help picture; every other language, English at
        // index 0 included, falls back to entry 0. Help1_Images and Help1_Images_P therefore need
        // at least two sprites each, and a new language with its own picture needs another case
        // here.
        if (used_language == 1)
        {
            Help1_Image.GetComponent<Image>().sprite = Help1_Images[1];
            Help1_Image_P.GetComponent<Image>().sprite = Help1_Images_P[1];
        }
        else
        {
            Help1_Image.GetComponent<Image>().sprite = Help1_Images[0];
            Help1_Image_P.GetComponent<Image>().sprite = Help1_Images_P[0];
        }


        //paint scene
        List<string> texts_NewStartBtn = create_stringlist( new string[] { "START\nNEW", "NEU-\nSTART", "reini\nciar", "reboot", "riavvio", "перезаг\nружать", "COMECE\nNOVO" });
        List<string> texts_ClearMisclicks = create_stringlist( new string[] { "CLEAR\nMISCLICKS", "LöSCHE\nALLE\nFEHLER", "errores\nclaros", "effacer\nerreurs", "elimina\nerrori", "ясные\nошибки", "REMOVER\nERROS" });
        List<string> texts_SaveExit = create_stringlist( new string[] { "SAVE\n& EXIT", "SPEICHERN\n& RAUS", "guardar\ny Salir", "sauve et\nquitter", "salva\ned esci", "сохранять и\nоставлять", "SALVAR\nE SAIR" });
        List<string> texts_DragImage = create_stringlist( new string[] { "DRAG\nIMAGE", "ZIEHE\nBILD", "mover\nimagen", "déplacer\nImage", "sposta\nimmagine", "перемещать\nизображение", "ARRASTA\nIMAGEM" });
        List<string> texts_DrawContinuous = create_stringlist( new string[] { "DRAW\nCONTI-\nNUOUS", "MALE DURCH-\nGäNGIG", "dibujar\ncontinuo", "dessiner\ncontinu", "disegnare\ncontinuo", "привлечь\nнепрерывный", "DESENHAR\nCONTINUAMENTE" });
        // Among the paint-scene tables this one has no line breaks, so the zoom caption stays on
        // one line in every language.
        List<string> texts_CameraZoom = create_stringlist( new string[] { "CAMERA ZOOM", "KAMERA ZOOM", "cámara zoom", "zoom caméra", "ZOOM CAMERA", "камера зум", "CÂMERA ZOOM" });
        List<string> texts_ColorInUse = create_stringlist( new string[] { "COLOR IN USE:", "AKTIVE FARBE:", "color activo:", "couleur active:", "colore attivo:", "активный цвет:", "cor ativa" });
        List<string> texts_Preview = create_stringlist( new string[] { "PREVIEW", "VORSCHAU", "avance", "Aperçu", "anteprima", "предварительный просмотр", "visualização" });
        // The prompt above the image list; it is long and unbroken, so the Text component's own
        // wrapping decides where it breaks.
        List<string> texts_ChooseOne = create_stringlist( new string[] { "FILTER BY CATEGORY AND CHOOSE AN IMAGE", "WäHLE KRITERIEN, DANN WäHLE EIN BILD", "FILTRE POR CATEGORÍA Y ELIJA UNA IMAGEN", "FILTRE PAR CATÉGORIE ET CHOISISSEZ UNE IMAGE", "FILTRA PER CATEGORIA E SCEGLI UN'IMMAGINE", "ФИЛЬТР ПО КАТЕГОРИИ И ВЫБРАТЬ ИЗОБРАЖЕНИЕ", "FILTRE POR CATEGORIA E ESCOLHA UMA IMAGEM" });
        // Read only for the two tile-chooser labels at the end of the landscape block.
        List<string> texts_ChooseYourTileText = create_stringlist( new string[] { "CHOOSE YOUR TILE:", "WäHLE DEINE KACHELART:", "elige tu azulejo:", "choisissez votre carrelage:", "scegli la tua tessera:", "ВЫБЕРИТЕ ПЛИТКУ:", "ESCOLHA SUA MARCA:" });

        // Landscape paint-scene labels, one assignment per table declared above.
        NewStartBtn_Text.GetComponent<Text>().text = texts_NewStartBtn[used_language].ToUpper();
        ClearMisclicksBtn_Text.GetComponent<Text>().text = texts_ClearMisclicks[used_language].ToUpper();
        SaveNExitBtn_Text.GetComponent<Text>().text = texts_SaveExit[used_language].ToUpper();
        DragImage_Text.GetComponent<Text>().text = texts_DragImage[used_language].ToUpper();
        DrawContinuous_Text.GetComponent<Text>().text = texts_DrawContinuous[used_language].ToUpper();
        CameraZoom_Text.GetComponent<Text>().text = texts_CameraZoom[used_language].ToUpper();
        ColorInUse_Text.GetComponent<Text>().text = texts_ColorInUse[used_language].ToUpper();
        Preview_Text.GetComponent<Text>().text = texts_Preview[used_language].ToUpper();
        ChooseOne_Text.GetComponent<Text>().text = texts_ChooseOne[used_language].ToUpper();
        // The tile chooser has separate portrait (_P) and landscape (_L) objects instead of an
        // unsuffixed one plus _P, so both are filled here and neither appears again in the
        // portrait block below.
        ChooseYourTileText_P.GetComponent<Text>().text = texts_ChooseYourTileText[used_language].ToUpper();
        ChooseYourTileText_L.GetComponent<Text>().text = texts_ChooseYourTileText[used_language].ToUpper();

        // Portrait twins of the nine paint-scene labels above, in the same order; the tile-chooser
        // labels are already handled above.
        NewStartBtn_Text_P.GetComponent<Text>().text = texts_NewStartBtn[used_language].ToUpper();
        ClearMisclicksBtn_Text_P.GetComponent<Text>().text = texts_ClearMisclicks[used_language].ToUpper();
        SaveNExitBtn_Text_P.GetComponent<Text>().text = texts_SaveExit[used_language].ToUpper();
        DragImage_Text_P.GetComponent<Text>().text = texts_DragImage[used_language].ToUpper();
        DrawContinuous_Text_P.GetComponent<Text>().text = texts_DrawContinuous[used_language].ToUpper();
        CameraZoom_Text_P.GetComponent<Text>().text = texts_CameraZoom[used_language].ToUpper();
        ColorInUse_Text_P.GetComponent<Text>().text = texts_ColorInUse[used_language].ToUpper();
        Preview_Text_P.GetComponent<Text>().text = texts_Preview[used_language].ToUpper();
        ChooseOne_Text_P.GetComponent<Text>().text = texts_ChooseOne[used_language].ToUpper();

        // chooser header
        List<string> texts_UnlockByBtn = create_stringlist( new string[] { "ACCESS\nFULL\nGAME",  "GANZES\nSPIEL\nKAUFEN", "OBTENER\nCOMPLETO\nJUEGO", "OBTENIR\nPLEIN\nJEU",  "OTTENERE\nPIENO\nGIOCO",        "ПОЛУЧИТЬ\nПОЛНЫЙ\nИГРА", "compre\njogo\ncompleto" });
        // Every object in padlocks gets the same caption; an empty collection leaves the loop
        // without work, and a null collection throws before any later label in this method is set.
        foreach (GameObject padlock in padlocks)
        {
            padlock.GetComponent<Text>().text = texts_UnlockByBtn[used_language].ToUpper();
        }

        // Chooser tables. The entries are padded with spaces so the seven languages line up in
        // columns; the padding is outside the literals and has no effect on the text.
        List<string> texts_NumOfColors = create_stringlist( new string[] { "# OF COLORS", "# VON FARBEN", "# DE COLORES", "# de couleurs",  "# DI COLORI",                     "количество цветов",           "# de cores" }); 
        List<string> texts_Continue = create_stringlist( new string[] { "CONTINUE",     "FORTSETZEN",   "continuar",   "continuer",         "Continua",           "Продолжать",                  "continuar" });
        // A separate start caption for the chooser, distinct from the start-scene table, so the
        // two start buttons can be worded differently in the same language.
        List<string> texts_StartChooser = create_stringlist( new string[] { "START",        "START",        "Inicie",      "Démarrez",          "inizia",                     "Начать",                      "começar" });
        // The filter buttons come in four groups (size, type, topic, style), and each group's
        // table set ends with an "any" option.
        List<string> texts_CategoryFilter = create_stringlist( new string[] { "CATEGORY FILTER:", "KATEGORIEN:",   "FILTRO DE CATEGORÍA:", "CATÉGORIE FILTRE:",  "FILTRO CATEGORIA:", "ФИЛЬТР КАТЕГОРИИ:", "filtro de categoria" });
        List<string> texts_Small = create_stringlist( new string[] { "SMALL",          "KLEIN",        "PEQUEÑA",              "PETIT",              "PICCOLO",              "МАЛЕНЬКИЙ",                  "PEQUENO" });
        List<string> texts_Medium = create_stringlist( new string[] { "MEDIUM",          "MITTEL",       "MEDIO",                "MOYEN",              "MEDIO",                    "СРЕДНИЙ",                 "MÉDIO" });
        List<string> texts_Large = create_stringlist( new string[] { "LARGE",           "GROSS",        "GRANDE",               "GRAND",              "GRANDE",                 "БОЛЬШОЙ",                    "AMPLA" });
        List<string> texts_AnySize = create_stringlist( new string[] { "ANY SIZE",        "JEDE GRöSSE",  "cualquier tamaño",     "TOUT TAILLE",        "QUALSIASI DIMENSIONE",  "ЛЮБОГО РАЗМЕРА",             "QUALQUER TAMANHO" });
        List<string> texts_Painting = create_stringlist( new string[] { "PAINTING",        "GEMäLDE",      "pintura",              "peinture",            "pittura",                 "картина",                    "pintura" });
        List<string> texts_Photo = create_stringlist( new string[] { "PHOTO",           "FOTOS",        "FOTO",                 "PHOTO",              "FOTO",                      "ФОТО",                    "FOTO" });
        List<string> texts_PixelArt = create_stringlist( new string[] { "PIXELART",        "PIXEL KUNST",  "ARTE DE PIXEL",        "ARTE PIXEL",         "ARTE PIXEL",                   "Пиксельная",              "ARTE DE PIXEL"});
        List<string> texts_AnyType = create_stringlist( new string[] { "ANY TYPE",        "JEDE ART",     "cualquier tipo",       "TOUT TYPE",          "qualsiasi tipo",           "любой тип",                 "qualquer tipo" });
        List<string> texts_Person = create_stringlist( new string[] { "PERSON",          "PERSON",       "PERSONA",              "PERSONNE",           "PERSONA",                     "ЧЕЛОВЕК",                 "PESSOA" });
        List<string> texts_Animal = create_stringlist( new string[] { "ANIMAL",          "TIERE",        "ANIMAL",               "ANIMAL",             "ANIMALE",                     "животное",                "ANIMAL" });
        List<string> texts_Object = create_stringlist( new string[] { "OBJECT",          "OBJEKT",       "OBJETO",               "OBJET",              "OGGETTO",                     "ОБЪЕКТ",                 "OBJETO" });
        List<string> texts_AnyTopic = create_stringlist( new string[] { "ANY TOPIC",       "JEDES THEMA",  "cualquier tema",       "TOUT SUJET",         "qualsiasi tema",          "любая тема",                "qualquer tópico" });
        List<string> texts_Natural = create_stringlist( new string[] { "NATURAL",         "NATüRLICH",    "natural",              "Naturel",            "naturale",                    "ПРИРОДНЫЙ",                 "NATURAL"});
        List<string> texts_Abstract = create_stringlist( new string[] { "ABSTRACT",        "ABSTRAKT",     "ABSTRACTO",            "ABSTRAIT",           "ASTRATTO",                     "АБСТРАКТНЫЕ",               "ABSTRATO" });
        List<string> texts_Fantasy = create_stringlist( new string[] { "FANTASY",         "FANTASIE",     "FANTASÍA",             "FANTAISIE",          "FANTASIA",                     "ФАНТАЗИЯ",                   "FANTASIA" });
        List<string> texts_AnyStyle = create_stringlist( new string[] { "ANY STYLE",       "JEDER STIL" , "CUALQUIER ESTILO" , "TOUT STYLE",          "qualsiasi stile",              "ЛЮБОЙ СТИЛЬ",               "QUALQUER ESTILO" });
        List<string> texts_Menu = create_stringlist( new string[] { "MENU",            "MENü",         "MENÚ",                 "MENU",               "MENU",                             "МЕНЮ",                     "MENU" });
        List<string> texts_ShowImages = create_stringlist( new string[] { "SHOW IMAGES:",    "ZEIGE BILDER:", "MOSTRAR IMAGENES:", "AFFICHER IMAGES:", "MOSTRA IMMAGINI:", "ПОКАЗАТЬ ИЗОБРАЖЕНИЯ:", "MOSTRAR IMAGENS:" });
        List<string> texts_All = create_stringlist( new string[] { "ALL",             "ALLE",         "todas",                "tout",               "tutti",          "все",                   "todos" });
        // Text for the waiting message while a store request is pending; it is written to the
        // chooser and the menu waiting labels in both layouts.
        List<string> texts_WaitReq = create_stringlist( new string[] { "WAITING FOR STORE RESPONSE ...","WARTEN AUF ANTWORT VOM LADEN ...","EN ESPERA DE LA RESPUESTA DE LA TIENDA ...","EN ATTENTE DE RÉPONSE DE MAGASIN ...","ASPETTANDO RISPOSTA AL NEGOZIO ...","ОЖИДАНИЕ ОТНОШЕНИЙ МАГАЗИНА ...","ESPERA POR RESPOSTA DE LOJA ..."});

        // Landscape chooser labels, one assignment per table above, in the order the tables are
        // declared.
        num_of_colors_text.GetComponent<Text>().text = texts_NumOfColors[used_language].ToUpper();
        continueBtn.GetComponent<Text>().text = texts_Continue[used_language].ToUpper();
        startBtn.GetComponent<Text>().text = texts_StartChooser[used_language].ToUpper();
        categoryheader.GetComponent<Text>().text = texts_CategoryFilter[used_language].ToUpper();
        // Size filter buttons; the type, topic and style groups follow, each ending with its "any"
        // button.
        smallBtn.GetComponent<Text>().text = texts_Small[used_language].ToUpper();
        mediumBtn.GetComponent<Text>().text = texts_Medium[used_language].ToUpper();
        largeBtn.GetComponent<Text>().text = texts_Large[used_language].ToUpper();
        anysizeBtn.GetComponent<Text>().text = texts_AnySize[used_language].ToUpper();
        paintingBtn.GetComponent<Text>().text = texts_Painting[used_language].ToUpper();
        photoBtn.GetComponent<Text>().text = texts_Photo[used_language].ToUpper();
        pixelartBtn.GetComponent<Text>().text = texts_PixelArt[used_language].ToUpper();
        anytypeBtn.GetComponent<Text>().text = texts_AnyType[used_language].ToUpper();
        personBtn.GetComponent<Text>().text = texts_Person[used_language].ToUpper();
        animalBtn.GetComponent<Text>().text = texts_Animal[used_language].ToUpper();
        objectBtn.GetComponent<Text>().text = texts_Object[used_language].ToUpper();
        anytopicBtn.GetComponent<Text>().text = texts_AnyTopic[used_language].ToUpper();
        naturalBtn.GetComponent<Text>().text = texts_Natural[used_language].ToUpper();
        abstractBtn.GetComponent<Text>().text = texts_Abstract[used_language].ToUpper();
        fantasyBtn.GetComponent<Text>().text = texts_Fantasy[used_language].ToUpper();
        anystyleBtn.GetComponent<Text>().text = texts_AnyStyle[used_language].ToUpper();
        // Menu, show-images header and all button finish the chooser filter area.
        menuBtn.GetComponent<Text>().text = texts_Menu[used_language].ToUpper();
        showimagesheader.GetComponent<Text>().text = texts_ShowImages[used_language].ToUpper();
        allBtn.GetComponent<Text>().text = texts_All[used_language].ToUpper();

        // The purchase header does not come from a table here and is not passed through ToUpper,
        // so its text and casing are whatever give_IAP_text returns.
        chooser_PurchaseHeader_Text.GetComponent<Text>().text = give_IAP_text();
        // The chooser purchase panel reuses the start-scene purchase tables, so wording on both
        // panels changes together when an entry is edited.
        chooser_Restore_Text.GetComponent<Text>().text = texts_restore[used_language].ToUpper();
        chooser_Bought_Text.GetComponent<Text>().text = texts_ty_purchase[used_language].ToUpper();
        chooser_BuyByn_Text.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();
        chooser_BackBtn_Text.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        chooser_CoffeeBtn_Text.GetComponent<Text>().text = texts_coffee[used_language].ToUpper();

        // Two separate waiting labels, in the chooser and in the menu, share the same text.
        IAPwaittext.GetComponent<Text>().text = texts_WaitReq[used_language].ToUpper();
        MenuIAPwaittext.GetComponent<Text>().text = texts_WaitReq[used_language].ToUpper();

        // RestoreBtnTexts is walked by index up to Count, each element getting the restore-button
        // caption; an empty collection skips the loop.
        for (int i=0; i<RestoreBtnTexts.Count;i++)
        {
           RestoreBtnTexts[i].GetComponent<Text>().text = texts_restoreBtn[used_language].ToUpper();
        }

        //portrait mode
        num_of_colors_text_P.GetComponent<Text>().text = texts_NumOfColors[used_language].ToUpper();
        continueBtn_P.GetComponent<Text>().text = texts_Continue[used_language].ToUpper();
        startBtn_P.GetComponent<Text>().text = texts_StartChooser[used_language].ToUpper();

        // Category header and the filter buttons below use the same tables as their landscape
        // twins.
        categoryheader_P.GetComponent<Text>().text = texts_CategoryFilter[used_language].ToUpper();
       
        smallBtn_P.GetComponent<Text>().text = texts_Small[used_language].ToUpper();
        mediumBtn_P.GetComponent<Text>().text = texts_Medium[used_language].ToUpper();
        largeBtn_P.GetComponent<Text>().text = texts_Large[used_language].ToUpper();
        anysizeBtn_P.GetComponent<Text>().text = texts_AnySize[used_language].ToUpper();
        paintingBtn_P.GetComponent<Text>().text = texts_Painting[used_language].ToUpper();
        photoBtn_P.GetComponent<Text>().text = texts_Photo[used_language].ToUpper();
        pixelartBtn_P.GetComponent<Text>().text = texts_PixelArt[used_language].ToUpper();
        anytypeBtn_P.GetComponent<Text>().text = texts_AnyType[used_language].ToUpper();
        personBtn_P.GetComponent<Text>().text = texts_Person[used_language].ToUpper();
        animalBtn_P.GetComponent<Text>().text = texts_Animal[used_language].ToUpper();
        objectBtn_P.GetComponent<Text>().text = texts_Object[used_language].ToUpper();
        anytopicBtn_P.GetComponent<Text>().text = texts_AnyTopic[used_language].ToUpper();
        naturalBtn_P.GetComponent<Text>().text = texts_Natural[used_language].ToUpper();
        abstractBtn_P.GetComponent<Text>().text = texts_Abstract[used_language].ToUpper();
        fantasyBtn_P.GetComponent<Text>().text = texts_Fantasy[used_language].ToUpper();
        anystyleBtn_P.GetComponent<Text>().text = texts_AnyStyle[used_language].ToUpper();
        menuBtn_P.GetComponent<Text>().text = texts_Menu[used_language].ToUpper();
        showimagesheader_P.GetComponent<Text>().text = texts_ShowImages[used_language].ToUpper();
        allBtn_P.GetComponent<Text>().text = texts_All[used_language].ToUpper();

        // Same give_IAP_text call as the landscape header, so both headers show the same purchase
        // text.
        chooser_PurchaseHeader_Text_P.GetComponent<Text>().text = give_IAP_text();
        chooser_Restore_Text_P.GetComponent<Text>().text = texts_restore[used_language].ToUpper();
        chooser_Bought_Text_P.GetComponent<Text>().text = texts_ty_purchase[used_language].ToUpper();
        chooser_BuyByn_Text_P.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();
        chooser_BackBtn_Text_P.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        chooser_CoffeeBtn_Text_P.GetComponent<Text>().text = texts_coffee[used_language].ToUpper();

        // Portrait twins of the two store waiting labels.
        IAPwaittext_P.GetComponent<Text>().text = texts_WaitReq[used_language].ToUpper();
        MenuIAPwaittext_P.GetComponent<Text>().text = texts_WaitReq[used_language].ToUpper();

        // delete all scene
        List<string> texts_AreYouSureDelete = create_stringlist( new string[] { "ARE YOU SURE YOU\nWANT TO DELETE \nYOUR PROGRESS AND \nSTART NEW?", "SIND SIE SICHER,\nDASS SIE DAS BILD\nZURüCKSETZEN\nMöCHTEN?",                      "ESTÁS SEGURO DE QUE TÚ\nQUIERE ELIMINAR\nSU PROGRESO Y\n¿COMENZAR NUEVO?",        "EST-TU SÛR QUE TU\nVEUILLEZ SUPPRIMER\nVOTRE PROGRÈS ET\nDÉBUT NOUVEAU?",                       "SEI SICURO\nVUOI CANCELLARE\nI TUOI PROGRESSI E\nINIZIA NUOVO?",                "ТЫ УВЕРЕН ЧТО ТЫ\nХОТИТЕ УДАЛИТЬ\nВАШ ПРОГРЕСС И\nНАЧАТЬ НОВУЮ?",             "VOCÊ TEM CERTEZA QUE VOCÊ\nQUER APAGAR\nSEU PROGRESSO E\nCOMECE NOVO?" });
        List<string> texts_DeleteBtn = create_stringlist( new string[] { "YES, DELETE",    "JA, LöSCHEN",     "SÍ, BORRAR",                   "OUI, SUPPRIMER",                    "SÌ, ELIMINA",                      "ДА, УДАЛИТЬ",                  "SIM, APAGAR" });
        List<string> texts_CancelDelete= create_stringlist( new string[] { "CANCEL",        "ABBRECHEN",     "CANCELAR",                      "ANNULER",                            "ANNULLA",                              "ОТМЕНА",                   "CANCELAR" });
        // Notice shown on the delete dialog when the feature is locked; it uses the same demo
        // wording in every layout.
        List<string> texts_locked= create_stringlist( new string[] { "THIS FUNCTION IS NOT ACTIVE IN THE FREE DEMO VERSION.",  "DIESE FUNKTION IST NICHT VERFüGBAR IN DER FREIEN DEMOVERSION.","ESTA FUNCIÓN NO ESTÁ ACTIVA EN LA VERSIÓN DEMO GRATUITA.","CETTE FONCTION N'EST PAS ACTIVE DANS LA VERSION DEMO GRATUITE.","QUESTA FUNZIONE NON È ATTIVA NELLA VERSIONE DEMO GRATUITA.","ЭТОТ ФУНКЦИЯ НЕ АКТИВНО В СВОБОДНОЙ ДЕМО-ВЕРСИИ.","ESTA FUNÇÃO NÃO ESTÁ ATIVA NA VERSÃO DEMO GRATUITA."});
        List<string> texts_saving = create_stringlist( new string[] { "SAVING...",      "SPEICHERN...",    "guardar...",                   "sauver...",                        "salvare...",                          "экономить...",    "salvar..." });

        // Landscape delete dialog: question, confirm, cancel, locked notice and saving message.
        ConfirmDeleteQuestionText.GetComponent<Text>().text = texts_AreYouSureDelete[used_language].ToUpper();
        YesDeleteBtn.GetComponent<Text>().text = texts_DeleteBtn[used_language].ToUpper();
        CancelDeleteBtn.GetComponent<Text>().text = texts_CancelDelete[used_language].ToUpper();
        DeleteLockedText.GetComponent<Text>().text = texts_locked[used_language].ToUpper();
        SavingText.GetComponent<Text>().text = texts_saving[used_language].ToUpper();

        // Portrait twins of the five delete-dialog labels above.
        ConfirmDeleteQuestionText_P.GetComponent<Text>().text = texts_AreYouSureDelete[used_language].ToUpper();
        YesDeleteBtn_P.GetComponent<Text>().text = texts_DeleteBtn[used_language].ToUpper();
        CancelDeleteBtn_P.GetComponent<Text>().text = texts_CancelDelete[used_language].ToUpper();
        DeleteLockedText_P.GetComponent<Text>().text = texts_locked[used_language].ToUpper();
        SavingText_P.GetComponent<Text>().text = texts_saving[used_language].ToUpper();

        // The unlock buttons in the delete dialog reuse the buy-button table, so they show the
        // same price text as the other buy buttons.
        UnlockDeletePurchaseBtn_Text.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();
        UnlockDeletePurchaseBtn_Text_P.GetComponent<Text>().text = texts_buybtn[used_language].ToUpper();

        // credits scene
        List<string> texts_credits_export = create_stringlist( new string[] { "PAINTING BY NUMBERS - KIDS EDITION was created by JAMIE DOE.\n\nThe artwork used for the painting images were purchased/licensed from such great artists as artist_a, artist_b, artist_c and artist_d.  Check them out at fiverr.com!\n\nMany thanks to my wife for coaching me through the user needs for this painting app.\n\nNo personal information is kept or transmitted by this app.\nOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)\n\nThe app can be enjoyed by anyone, but was simplified to make sure kids can use it as well. The demo version allows for a thorough test to see if you like it, after which you can purchase the full picture set (and redraw functionality).  Please always ask your parents for permissions on installing apps or purchasing anything in the app (IAP).\n\nFor any issues, please email me at\nsupport@paintapp.example", "PAINTING BY NUMBERS - KIDS EDITION wurde geschrieben von JAMIE DOE.\n\nDie Bilder zum Malen sind gekauft und lizensiert von den talentierten Artisten artist_a, artist_b, artist_c und artist_d.  Schaut euch Ihre Arbeit an auf fiverr.com!\n\nVielen Dank an meine Frau fuer das detaillierte Feedback für dieses Spiel.\n\nKeinerlei persönliche Daten werden durch diese app gespeichert oder erhoben.\n\nDieses Spiel kann von jedermann gespielt werden, ist aber simplifiziert um auch Kindern Spass zu machen. An die Eltern: Es sind keine versteckten oder wiederholenden Preisforderungen enthalten.  Das Spiel hat in der freien Demoversion eine Anzahl kostenloser Bilder, das Gesamtspiel mit allen Bildern (und der Wiederholfunktion) kann mit einmaliger IAP gekauft werden. Die 'spende mir nen Kaffee' Funktion ist gedacht, falls Sie dieses Spiel und diesen heutzutage seltenen (ehrlichen) Ansatz zu schätzen wissen. Es wird kein Abo verlangt, keine Werbung in den Weg geschaltet, und der Preis ist (denke ich) angemessen klein.\n\nAn Kinder: bitte keine Käufe tätigen ohne Einverständnis der Eltern!\n\nFür Rückgfragen und Vorschläge, email an\nsupport@paintapp.example\nOGA-BY 3.0 Bild (bunny) von TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)","PAINTING BY NUMBERS - KIDS EDITION fue creado por JAMIE DOE.\n\nLa obra de arte utilizada para las imágenes de pintura fue adquirida / autorizada de talgrandes artistas como artist_a, artist_b, artist_c y artist_d. ¡Compruébalo en fiverr.com!\n\nMuchas gracias a mi esposapor entrenarme a través de las necesidades del usuario para esta aplicación de pintura.\n\nNinguna información personal es guardada o transmitida por esta aplicación.\n\nLa aplicación puede ser disfrutada por cualquier persona, pero se simplificó para asegurarse de que los niños también puedan usarla. La versión demo permite un análisis exhaustivoprueba para ver si te gusta, después de lo cual puedes comprar el conjunto completo de imágenes (y volver a dibujar la funcionalidad). Por favor siempre pregúntale a tulos padres tienen permisos para instalar aplicaciones o comprar algo en la aplicación (IAP).\n\nPara cualquier problema, envíeme un correo electrónico a\nsupport@paintapp.exampleOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)","PAINTING BY NUMBERS - KIDS EDITION a été créé par JAMIE DOE.\n\nLes dessins utilisés pour les images de peinture ont été achetés / sous licence à partir de telsgrands artistes comme artist_a, artist_b, artist_c et artist_d.Vérifiez-les sur fiverr.com!\n\nMerci à ma femmepour m'avoir coaché à travers les besoins de l'utilisateur pour cette application de peinture.\n\nAucune information personnelle n'est conservée ou transmise par cette application.\n\nL'application peut être appréciée par tous, mais elle a été simplifiée pour que les enfants puissent également l'utiliser test pour voir si vous l'aimez, après quoi vous pouvez acheter l'ensemble complet de l'image (et la fonctionnalité de redessiner) .S'il vous plaît toujours demander à votreparents pour les autorisations sur l'installation d'applications ou d'acheter quelque chose dans l'application (IAP).\n\nPour tout problème, envoyez-moi un email à\nsupport@paintapp.exampleOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)",
                                                           "PAINTING BY NUMBERS - KIDS EDITION è stato creato da JAMIE DOE.\n\nLe illustrazioni utilizzate per le immagini di pittura sono state acquistate / autorizzate da talegrandi artisti come artist_a, artist_b, artist_c e artist_d. Controllali su fiverr.com!\n\nMolti grazie a mia moglieper il coaching attraverso le esigenze degli utenti per questa app di pittura.\n\nNessuna informazione personale viene mantenuta o trasmessa da questa app.\n\nLa app può essere apprezzata da chiunque, ma è stata semplificata per essere sicura che anche i bambini possano usarla.La versione demo ti consente un approfondito prova per vedere se ti piace, dopo di che puoi acquistare il set completo di immagini (e ridisegnare la funzionalità). Chiedi sempre al tuoi genitori per le autorizzazioni sull'installazione di app o l'acquisto di qualsiasi cosa nell'app (IAP).\n\nPer eventuali problemi, scrivimi a\nsupport@paintapp.exampleOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)",
                                                           "PAINTING BY NUMBERS - KIDS EDITION был создан JAMIE DOE.\n\nОбработка, используемая для изображений живописи, была приобретена / лицензирована из такихвеликие художники, такие как artist_a, artist_b, artist_c и artist_d. Проверьте их на fiverr.com!\n\nMany благодаря моей женедля того, чтобы коучировать меня через потребности пользователя в этом приложении для рисования.\n\nНет личных данных не сохраняется или не передается этим приложением.\n\nПриложение может быть доступно любому, но было упрощено, чтобы дети могли использовать его также. Демо-версия позволяет тщательнопроверьте, нравится ли вам это, после чего вы можете приобрести полный набор изображений (и перерисовать функциональность). Пожалуйста, всегда спрашивайте свойродители за разрешения на установку приложений или покупку чего-либо в приложении (IAP)\n\nДля любых проблем, напишите мне по адресу\nsupport@paintapp.exampleOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)",
                                                           "PAINTING BY NUMBERS - KIDS EDITION foi criado por JAMIE DOE.\n\nO trabalho artístico usado para as imagens de pintura foi comprado / licenciado de talgrandes artistas como artist_a, artist_b, artist_c e artist_d. Confira-os em fiverr.com!\n\nMuitos agradecimentos a minha esposapara me orientar sobre as necessidades do usuário para este aplicativo de pintura.\n\nNenhuma informação pessoal é mantida ou transmitida por este aplicativo.\n\nO aplicativo pode ser desfrutado por qualquer pessoa, mas foi simplificado para garantir que as crianças também possam usá-lo. A versão demo permite um aprofundamentoteste para ver se você gosta, depois que você pode comprar o conjunto completo de imagens (e redesenhar a funcionalidade). Por favor, sempre pergunte ao seupais para permissões na instalação de aplicativos ou compra de qualquer coisa no aplicativo (IAP).\n\nPara qualquer problema, por favor envie um email para\nsupport@paintapp.exampleOGA-BY 3.0 art (bunny) by TileBarn (https://sprites.example/tilebarn) Casey 'Quill' Roe, and unicorn CC0 by Morrow (http://morrow-art.example/diary/)"  });
        // Credits is the only label set without ToUpper, so its mixed-case paragraphs appear as
        // written. The long entries use "\n\n" for paragraph breaks and otherwise rely on the Text
        // component's wrapping and size to fit.
        Credits_Text.GetComponent<Text>().text = texts_credits_export[used_language];
        CreditsBackBtn_Text.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        // The tile-chooser back buttons are set here alongside the credits back button, one for
        // each of the chooser's _P and _L layouts.
        ChooseTileBackBtn_Text_P.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        ChooseTileBackBtn_Text_L.GetComponent<Text>().text = texts_Back[used_language].ToUpper();

        // parent lock
        List<string> texts_askParents = create_stringlist( new string[] { "ASK YOUR PARENTS\nFOR PERMISSION", "FRAG DEINE ELTERN\nUM ERLAUBNIS",                "PREGUNTA A TUS PADRES\nCON PERMISO", "DEMANDEZ À VOS PARENTS\nPOUR PERMISSION", "CHIEDI I TUOI GENITORI\nPER PERMESSO",             "ЗАПРОСИТЕ ВАШИХ РОДИТЕЛЕЙ\nДЛЯ РАЗРЕШЕНИЯ",             "PERGUNTE AOS SEUS PAIS\nPARA PERMISSÃO" });
        List<string> texts_tryriddle = create_stringlist( new string[] { "TRY",               "PRüFEN",       "probar",               "ESSAYER",                                        "PROVARE",                                                                                               "ПОПРОБУЙ",                              "INTENTAR" });
        // Both this text and the one below end with a colon or comma, so they read as the start of
        // a phrase; what completes them is not set here.
        List<string> texts_wrongRetry = create_stringlist( new string[] { "WRONG. RETRY IN:",  "FALSCH. VERSUCH IN:","INCORRECTO. RE-INTENTAR EN:","FAUX. RÉESSAYER DANS:",      "SBAGLIATO. RITORNA IN:",          "НЕПРАВИЛЬНО. ВЕРНУТЬСЯ В:",                    "ERRADO. REPETIR EM:" });
        List<string> texts_setAnswer = create_stringlist( new string[] { "SET THE ANSWER, THEN","SETZE DIE ANTWORT, DANN","ESTABLECER LA RESPUESTA, LUEGO","DÉFINIR LA RÉPONSE, PUIS","IMPOSTARE LA RISPOSTA, POI",        "УСТАНОВИТЕ ОТВЕТ, ТОГДА",                 "AJUSTE A RESPOSTA, ENTÃO" });
        // The riddle screen has a single set of label objects with no _P twins, so each of its
        // labels is set exactly once.
        AskParentsText.GetComponent<Text>().text = texts_askParents[used_language].ToUpper();
        // The riddle back button reuses the shared texts_Back table like the other back buttons.
        RiddleBackBtnText.GetComponent<Text>().text = texts_Back[used_language].ToUpper();
        TryBtnText.GetComponent<Text>().text = texts_tryriddle[used_language].ToUpper();
        WrongAnswerLabel.GetComponent<Text>().text = texts_wrongRetry[used_language].ToUpper();
        // Last assignment; once it runs, every label this method handles has been set in the
        // current language.
        TryRiddleText.GetComponent<Text>().text = texts_setAnswer[used_language].ToUpper();
        
    }
}

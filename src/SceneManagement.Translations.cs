/*
 * Supplies the on-screen words and messages for SceneManagement in seven languages, all chosen by
 * the shared used_language index. Each method passes a fixed array to create_stringlist, takes the
 * entry at used_language from the returned list and converts it to upper case, so table entries
 * can be stored in any case. The short word helpers log a warning and fall back to the first entry
 * when the index is outside the list. give_IAP_text also reads the shared purchased flag to choose
 * between a demo message and a thank-you message. Every array keeps the same language order, so
 * one index always means the same language.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;




public partial class SceneManagement : ScriptsThatSaveLoad
{
    /// <summary>
    /// Label for a finished state: with used_language 1 the German entry FERTIG comes back
    /// unchanged, and with 5 the Russian entry comes back in capitals.
    /// </summary>
    private string what_to_call_DONE()
    {
        // Position in the array is the language index: 0 English, 1 German, 2 Spanish, 3 French, 4
        // Italian, 5 Russian, 6 Portuguese; every table in this file uses this order.
        List<string> language_texts_list = create_stringlist(new string[]{"DONE", "FERTIG", "COMPLETO", "COMPLET", "COMPLETO", "полный", "completo"});
        // Checks the index against the list's Count, so with seven entries both -1 and 7 take the
        // else branch; the single & evaluates both comparisons, which gives the same result here.
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            // Logs the bad index so a wrong language setting shows up in the console instead of
            // throwing an out-of-range exception.
            Debug.LogWarning("unexpected language: " + used_language);
            // Entry 0 is English, so any unknown language index shows the English word.
            return language_texts_list[0].ToUpper();
        }

        
    }

    /// <summary>
    /// Connecting word used between two values; it follows the same lookup-and-fallback pattern as
    /// the other word helpers.
    /// </summary>
    private string what_to_call_of_text()
    {
        // Spanish and Portuguese both hold DE, at positions 2 and 6, so only position tells them
        // apart.
        List<string> language_texts_list = create_stringlist(new string[]{"OF", "VON", "DE", "SUR", "SU", "из", "DE"});
        if (used_language > -1 & used_language < language_texts_list.Count)
            return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }


    }

    /// <summary>
    /// Word for colours; it resolves the same way as the other helpers, with an out-of-range index
    /// giving COLORS.
    /// </summary>
    private string what_to_call_colors_text()
    {
        // Some entries are stored in lower case, such as couleurs and colori; the ToUpper on
        // return makes them match, so index 3 gives COULEURS.
        List<string> language_texts_list = create_stringlist(new string[]{"COLORS", "FARBEN", "COLORES", "couleurs", "colori", "цвета", "cores"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }


    }
    /// <summary>
    /// Status text for an image being set up, looked up by used_language like the other labels.
    /// </summary>
    private string what_to_call_preparing_image_text()
    {
        // Mixed-case entries are normalised on return: index 2 turns preparando imagen into
        // PREPARANDO IMAGEN, and accented letters such as é become É.
        List<string> language_texts_list = create_stringlist(new string[]{"PREPARING IMAGE", "BILD WIRD VORBEREITET", "preparando imagen", "préparation de l'image", "preparare l'immagine", "подготовка изображения", "PREPARANDO A IMAGEM"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }


    }
    /// <summary>
    /// Label for the chosen colour limit; index 1 returns MAXIMALE FARB TIEFE: exactly as stored.
    /// </summary>
    private string what_to_call_max_colors_text()
    {
        List<string> language_texts_list = create_stringlist(new string[]{"CHOSEN MAX COLOURS:", "MAXIMALE FARB TIEFE:", "maximo de color:", "maximal de couleurs:", "massimo colori:", "максимальное количество цветов:", "CORES MAX ESCOLHIDAS"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }
    }
        /// <summary>
        /// Message for a result with zero matching images, kept separate from the singular and
        /// plural texts below.
        /// </summary>
        private string what_to_call_no_images_text()
    {
        List<string> language_texts_list = create_stringlist(new string[]{"NO IMAGE FOR THIS CRITERIA", "KEINE BILDER MIT DIESEN KRITERIEN", "NO HAY IMAGEN PARA ESTE CRITERIO", "PAS D'IMAGE POUR CE CRITÈRE", "NESSUNA IMMAGINE PER QUESTI CRITERI", "НЕТ ИЗОБРАЖЕНИЙ ДЛЯ ЭТОГО КРИТЕРИЙ", "NENHUMA IMAGEM PARA ESTE CRITÉRIO"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }
    }

    /// <summary>
    /// Singular variant with the count written into the text itself, either as the digit 1 or as a
    /// word, depending on the language.
    /// </summary>
    private string what_to_call_one_image_text()
    {
        List<string> language_texts_list = create_stringlist(new string[]{"1 IMAGE FOR THIS CRITERIA", "1 BILD MIT DIESEN KRITERIEN", "UNA IMAGEN PARA ESTE CRITERIO", "une IMAGE POUR CE CRITÈRE", "una IMMAGINE PER QUESTI CRITERI", "один ИЗОБРАЖЕНИЕ ДЛЯ ЭТОГО КРИТЕРИЙ", "1 IMAGEM PARA ESTE CRITÉRIO"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }
    }

    /// <summary>
    /// Plural word for images, without a number; index 5 returns the Russian word in capitals.
    /// </summary>
    private string what_to_call_images_text()
    {
        List<string> language_texts_list = create_stringlist(new string[]{"IMAGES", "BILDER", "imágenes", "images", "immagini", "изображений", "imagens"});
        if (used_language > -1 & used_language < language_texts_list.Count)
        return language_texts_list[used_language].ToUpper();
        else
        {
            Debug.LogWarning("unexpected language: " + used_language);
            return language_texts_list[0].ToUpper();
        }
    }

    /// <summary>
    /// Builds the long purchase message. Unlike the word helpers, it has no fallback branch and
    /// indexes the list with used_language directly, so callers need used_language to lie within 0
    /// to 6.
    /// </summary>
    private string give_IAP_text()
    {
        // When purchased is false, the demo message is chosen, which mentions the full game's
        // extra images and progress reset. When it is true, a shorter thank-you text is chosen
        // instead.
        if (!purchased)
        {
        // The \n\n pairs put the game title on its own paragraph between blank lines; the same
        // seven-language order applies.
        List<string> language_texts_list = create_stringlist(  new string[]{"I hope you are enjoying the demo pictures of \n\nPAINTING BY NUMBERS - KIDS EDITION\n\nThe full game gives access to over one hundred images, and the ability to reset progress.  No subscriptions, no ads, just a modest upfront price.\n\nAnd if you enjoy the game a lot, you can also gift me a coffee.  8-)\n(If I get enough coffee I will add even more images)", 
                                                                "Ich hoffe Ihnen gefallen die Testbilder von \n\nPAINTING BY NUMBERS - KIDS EDITION\n\nDas per Kauf freischaltbare komplette Spiel gibt Zugang zu über hundert Bildern, sowie die Möglichkeit, Bilder nochmal zu starten.  Keine Abos, keine Werbung, nur ein moderater ehrlicher Kaufpreis.\n\nUnd falls sie das Spiel sehr mögen, können Sie mir auch einen Kaffee spendieren.  8-)\n(Falls ich genug Kaffee bekomme, werde ich mehr Bilder hinzufügen)", 
                                                                "Espero que estés disfrutando de las imágenes de demostración de\n\nPAINTING BY NUMBERS - KIDS EDITION\n\nEl juego completo da acceso a más de cien imágenes y la capacidad de restablecer el progreso. Sin suscripciones, sin anuncios, solo un modesto precio inicial.\n\nY si disfrutas mucho del juego, también puedes regalarme un café. 8-)\n(Si obtengo suficiente café agregaré aún más imágenes)",
                                                                "J'espère que vous appréciez les photos de démonstration de\n\nPAINTING BY NUMBERS - KIDS EDITION\n\nLe jeu complet donne accès à plus d'une centaine d'images, et la possibilité de réinitialiser les progrès. Pas d'abonnement, pas de publicité, juste un prix initial modeste.\n\nEt si vous aimez beaucoup le jeu, vous pouvez aussi me donner un café. 8-)\n(Si je reçois assez de café, je vais ajouter encore plus d'images)", 
                                                                "Spero ti piacciano le foto demo di\n\nPAINTING BY NUMBERS - KIDS EDITION\n\nIl gioco completo dà accesso a oltre cento immagini e alla possibilità di resettare il progresso. Niente abbonamenti, niente pubblicità, solo un modesto prezzo iniziale.\n\nE se ti diverti molto, puoi anche regalarmi un caffè. 8-)\n(Se avrò abbastanza caffè aggiungerò ancora più immagini)",
                                                                "Надеюсь, вы наслаждаетесь демонстрационными фотографиями\n\nPAINTING BY NUMBERS - KIDS EDITION\n\nПолная игра дает доступ к более чем ста изображениям и возможность сброса прогресса. Нет подписки, нет рекламы, просто скромная авансовая цена.\n\nИ если вам понравится игра много, вы также можете подарить мне кофе. 8-)\n(Если я получу достаточно кофе, я добавлю еще больше изображений)", 
                                                                "Espero que você esteja gostando das fotos de demonstração de\n\nPAINTING BY NUMBERS - KIDS EDITION\n\nO jogo completo dá acesso a mais de cem imagens e a capacidade de redefinir o progresso. Sem assinaturas, sem anúncios, apenas um modesto preço inicial.\n\nE se você gosta muito do jogo, pode me presentear com um café. 8-)\n(Se eu conseguir café suficiente, adicionarei ainda mais imagens)"});

        // ToUpper capitalises the whole paragraph, title and closing line included; the 8-) smiley
        // and line breaks stay unchanged because only letters are affected.
        return language_texts_list[used_language].ToUpper();
        }

        else 
        {
        // Same seven-language order as the demo table, with the sentence about the full game's
        // contents left out.
        List<string> language_texts_list = create_stringlist(new string[]{"I hope you are enjoying\n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nNo subscriptions, no ads, just a modest upfront price.\n\nAnd if you enjoy the game a lot, you can also gift me a coffee.  8-)\n(If I get enough coffee I will add even more images)", 
                                                                "Ich hoffe Sie haben Spass mit\n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nKeine Abos, keine Werbung, nur ein moderater ehrlicher Kaufpreis.\n\nUnd falls sie das Spiel sehr mögen, können Sie mir auch einen Kaffee spendieren.  8-)\n(Falls ich genug Kaffee bekomme, werde ich mehr Bilder hinzufügen)", 
                                                                "Espero que estés disfrutando \n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nSin suscripciones, sin anuncios, solo un modesto precio inicial.\n\nY si disfrutas mucho del juego, también puedes regalarme un café. 8-)\n(Si obtengo suficiente café agregaré aún más imágenes)",
                                                                "J'espère que vous appréciez \n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nPas d'abonnement, pas de publicité, juste un prix initial modeste.\n\nEt si vous aimez beaucoup le jeu, vous pouvez aussi me donner un café. 8-)\n(Si je reçois assez de café, je vais ajouter encore plus d'images)", 
                                                                "Spero che ti stia divertendo \n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nNiente abbonamenti, niente pubblicità, solo un modesto prezzo iniziale.\n\nE se ti diverti molto, puoi anche regalarmi un caffè. 8-)\n(Se avrò abbastanza caffè aggiungerò ancora più immagini)",
                                                                "Надеюсь, вам понравится \n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nНет подписки, нет рекламы, просто скромная авансовая цена.\n\nИ если вам понравится игра много, вы также можете подарить мне кофе. 8-)\n(Если я получу достаточно кофе, я добавлю еще больше изображений)", 
                                                                "Espero que você esteja aproveitando\n\nPAINTING BY NUMBERS - KIDS EDITION !\n\nSem assinaturas, sem anúncios, apenas um modesto preço inicial.\n\nE se você gosta muito do jogo, pode me presentear com um café. 8-)\n(Se eu conseguir café suficiente, adicionarei ainda mais imagens)"});

        // Same direct lookup as the demo branch; both branches return, so no path leaves the
        // method without a value.
        return language_texts_list[used_language].ToUpper();


        }

    }
}

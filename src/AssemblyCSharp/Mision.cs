/*
 * Fetches a numbered mission's text in the player's language and splits it into a title and a
 * body. It also seeds PlayerPrefs with the text of missions 1 to 50 in three languages.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class Mision
    {

        int number;
        String title = String.Empty;
        String content = String.Empty;

        public Mision(int number)
        {
            this.number = number;
            // The number must be assigned first, because the lookup uses it to fetch the text.
            getMisionInfo();
        }

        public static float pAk47 = 0.82F;
        public static float pSniper = 0.64F;
        public static float pShotgun = 0.5F;
        public static float pMp5 = 0.5F;

        private void getMisionInfo()
        {

            String fullContent = MisionContent.getContent(PlayerData.getLanguage(), number);

            setTitle(fullContent);
            setContent(fullContent);

        }
        private void setTitle(String fullContent)
        {

            title = fullContent.Split('|')[0];

        }
        private void setContent(String fullContent)
        {

            // The text must contain a '|', or indexing [1] throws. Anything after a second '|' is
            // dropped.
            content = fullContent.Split('|')[1];

        }
        public String getTitle()
        {

            return title;

        }

        public String getContent()
        {

            return content;

        }


        public static void initMisionsIfNeeded()
        {

            for (int i = 0; i < 50; i++)
            {

                // Only the English key is checked. When it is empty, all three language keys are
                // written, e.g. i = 0 writes "en1", "es1" and "it1".
                if (PlayerPrefs.GetString("en" + (i + 1), String.Empty).Equals(String.Empty))
                {
                    PlayerPrefs.SetString("en" + (i + 1), MisionContent.getContent(Variables.english, i + 1));
                    PlayerPrefs.SetString("es" + (i + 1), MisionContent.getContent(Variables.spanish, i + 1));
                    PlayerPrefs.SetString("it" + (i + 1), MisionContent.getContent(Variables.italian, i + 1));
                }
            }


        }

    }
}

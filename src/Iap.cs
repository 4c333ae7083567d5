/*
 * Supplies the reactions to store results that IapBase routes here: the consumable id raises an
 * in-memory counter, the full-game id writes the app_id preference that check_for_purchase
 * compares, and the wait hooks set a flag that can_I_stop_waiting reports.
 */
using UnityEngine;


    public class Iap : IapBase
    {
        int coffeecount;
        bool need_to_stop_waiting_for_restore;

        public Iap()
        {
            // constructor
        }

        public bool can_I_stop_waiting()
        {
            return need_to_stop_waiting_for_restore;
        }

        public int state_coffeecount()
        {
            return coffeecount;
        }

        protected override void SuccessCONSUMABLE(string code)
        {
        
            Debug.Log("IAP  SuccessWithCode " + code);
            
            // Both spellings match, and | evaluates both Equals calls. The counter is not saved,
            // so it starts at 0 with each instance.
            if (code.Equals("pbnkidscoffee") | (code.Equals("PBNKIDSCOFFEE")))
            {
                coffeecount = coffeecount + 1;

            } 
        }
        public void ActuallyIncreaseLocalBalance(int c)
        {
            Debug.Log("IAP    ActuallyIncreaseLocalBalance " + c);
        }

        public void register_game_purchase()
        {
            // THIS IS THE flag that registers the purchase inside the app.  
            PreviewLabs.PlayerPrefs.SetInt("app_id", 29640234);
            PreviewLabs.PlayerPrefs.Flush();
        }

        protected override void SuccessNONConsumable(string pid)
        {
            Debug.Log("IAP     SuccessNONConsumable .. " + pid);

            if (pid.Equals("PBNKIDSFULLGAME") | (pid.Equals("pbnkidsfullgame")))
            {
                register_game_purchase();
            }
        }

        void SaveSecurePreferences(string blah)
        {
        }

           protected override void WaitShow()
        {
            // False while a purchase is pending; true again once IapBase calls WaitHide after
            // success or failure.
            need_to_stop_waiting_for_restore = false;
        }

        protected override void WaitHide()
        {
        need_to_stop_waiting_for_restore = true;

        }
    }

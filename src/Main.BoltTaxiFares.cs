/*
 * Handles the money and teardown side of Bolt taxi fares. AddDropOffs fills the shared
 * dropLocations list with named world positions. CancelRide removes an active fare's blip and
 * passenger and clears the ride flags. PayForBoltJob settles a finished fare: it reads the
 * lifetime BOLT totals and the MONEY bank balance from UltimateConfig, adds this fare's price and
 * any tip, writes them back and saves, then resets the per-ride price and rating. Both CancelRide
 * and PayForBoltJob set acceptOrderTime: paying starts the wait before the next order, and
 * cancelling switches that wait off.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.UI;
using iFruitAddon2;
using Graphics = GTA.UI.Screen;
using Control = GTA.Control;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Appends the taxi destinations in a fixed order, each a display name paired with a world
        /// position. Nothing checks for existing entries, so calling it twice lists every
        /// destination twice. DrugJobMain copies these positions into DrugPickupLocations, so this
        /// must run before that setup for any pickups to exist.
        /// </summary>
        private void AddDropOffs()
        {
            dropLocations.Add(new Tuple<String, Vector3>("Premium Deluxe Motorsport",new Vector3(-61.0677f, -1109.473f, 26.4314f)));
            dropLocations.Add(new Tuple<String, Vector3>("Post OP",new Vector3(-233.6336f, -893.605f, 29.5594f)));
            dropLocations.Add(new Tuple<String, Vector3>("Arcadius Business Center",new Vector3(-103.8785f, -609.0669f, 36.0724f)));
            dropLocations.Add(new Tuple<String, Vector3>("Maze Bank Office",new Vector3(-40.77853f, -785.9094f, 44.27283f)));
            dropLocations.Add(new Tuple<String, Vector3>("Ponsonbys",new Vector3(-723.8438f, -159.672f, 36.90239f)));
            dropLocations.Add(new Tuple<String, Vector3>("Pikeys",new Vector3(-134.8213f, -75.20033f, 55.26854f)));
            dropLocations.Add(new Tuple<String, Vector3>("Yeti",new Vector3(-141.8065f, -72.60867f, 54.75885f)));
            dropLocations.Add(new Tuple<String, Vector3>("Vine Wine",new Vector3(-149.625f, -69.96932f, 54.19463f)));
            dropLocations.Add(new Tuple<String, Vector3>("The Pink Cage Motel",new Vector3(317.9576f, -231.1855f, 53.96878f)));
            dropLocations.Add(new Tuple<String, Vector3>("Vinewood Police Station",new Vector3(615.5866f, 28.72975f, 88.99975f)));
            dropLocations.Add(new Tuple<String, Vector3>("The Casino",new Vector3(918.4571f, 50.71119f, 80.89504f)));
            dropLocations.Add(new Tuple<String, Vector3>("The Garmet Factory",new Vector3(724.6749f, -983.7859f, 24.16163f)));
            dropLocations.Add(new Tuple<String, Vector3>("Hayes Autos",new Vector3(502.0648f, -1315.811f, 29.19152f)));
            dropLocations.Add(new Tuple<String, Vector3>("The Strip Club",new Vector3(134.6791f, -1307.228f, 29.01215f)));
            dropLocations.Add(new Tuple<String, Vector3>("Strawberry 24/7",new Vector3(29.93695f, -1356.641f, 29.20197f)));
            dropLocations.Add(new Tuple<String, Vector3>("Dollar Pills",new Vector3(61.66865f, -1567.317f, 29.46009f)));
            dropLocations.Add(new Tuple<String, Vector3>("The Mega Mall",new Vector3(40.16773f, -1743.983f, 29.29116f)));
            dropLocations.Add(new Tuple<String, Vector3>("Grove Street",new Vector3(105.1979f, -1929.148f, 20.65109f)));
            dropLocations.Add(new Tuple<String, Vector3>("Auto Parts",new Vector3(204.151f, -1973.845f, 19.73412f)));
            dropLocations.Add(new Tuple<String, Vector3>("Police Impound",new Vector3(406.0198f, -1602.705f, 29.15435f)));
            dropLocations.Add(new Tuple<String, Vector3>("Dallas Fashion",new Vector3(451.9536f, -949.5343f, 28.36374f)));
            dropLocations.Add(new Tuple<String, Vector3>("Binco Clothing",new Vector3(411.3398f, -807.0402f, 29.15782f)));
            dropLocations.Add(new Tuple<String, Vector3>("Ixtatra Farmacia",new Vector3(400.7111f, -793.8129f, 29.13135f)));
            dropLocations.Add(new Tuple<String, Vector3>("Food Market",new Vector3(401.2185f, -804.0396f, 29.14014f)));
            dropLocations.Add(new Tuple<String, Vector3>("Digital Den",new Vector3(401.0701f, -827.6215f, 29.13037f)));
            dropLocations.Add(new Tuple<String, Vector3>("Office Supply Co.",new Vector3(378.5605f, -841.1899f, 29.13979f)));
            dropLocations.Add(new Tuple<String, Vector3>("Wholesale Mart",new Vector3(383.7872f, -868.038f, 29.13341f)));
            dropLocations.Add(new Tuple<String, Vector3>("L.S. Gentstlye",new Vector3(372.1965f, -868.0169f, 29.13227f)));
            dropLocations.Add(new Tuple<String, Vector3>("Sound Sanctuary, IND.",new Vector3(364.0975f, -868.0407f, 29.13534f)));
            dropLocations.Add(new Tuple<String, Vector3>("Hot Rocks",new Vector3(346.67f, -868.3578f, 29.1441f)));
            dropLocations.Add(new Tuple<String, Vector3>("Wisdahl Hotel",new Vector3(86.70528f, -1008.639f, 29.21221f)));
            dropLocations.Add(new Tuple<String, Vector3>("Ammu Nation",new Vector3(16.19316f, -1125.222f, 28.7045f)));
            dropLocations.Add(new Tuple<String, Vector3>("Vapid Parking Lot",new Vector3(-157.2853f, -1151.024f, 23.68163f)));
            dropLocations.Add(new Tuple<String, Vector3>("Little Seoul Shopping Plaza",new Vector3(-567.4186f, -1032.197f, 22.17439f)));
            dropLocations.Add(new Tuple<String, Vector3>("Weazel News Office",new Vector3(-620.9158f, -923.3643f, 23.13019f)));
            dropLocations.Add(new Tuple<String, Vector3>("Hwan Cafe",new Vector3(-648.9672f, -906.96f, 24.19027f)));
            dropLocations.Add(new Tuple<String, Vector3>("Kayton Banking Group",new Vector3(-734.6935f, -820.6937f, 22.87164f)));
            dropLocations.Add(new Tuple<String, Vector3>("Lombank",new Vector3(-721.7474f, -646.7599f, 30.25901f)));
            dropLocations.Add(new Tuple<String, Vector3>("Big Dan Vision Optometry",new Vector3(-750.2371f, -629.6223f, 30.06896f)));
            dropLocations.Add(new Tuple<String, Vector3>("Save a Cent",new Vector3(-1374.621f, -422.207f, 36.3939f)));
            dropLocations.Add(new Tuple<String, Vector3>("Gusset",new Vector3(-1359.959f, -232.0819f, 43.23669f)));
            dropLocations.Add(new Tuple<String, Vector3>("Rockford Hotel",new Vector3(-1325.877f, 389.3634f, 68.34729f)));
            dropLocations.Add(new Tuple<String, Vector3>("Eclipse Towers",new Vector3(-795.3397f, 291.3684f, 85.74234f)));
            dropLocations.Add(new Tuple<String, Vector3>("Liquor Hole",new Vector3(-599.4136f, 250.3651f, 81.90871f)));
            dropLocations.Add(new Tuple<String, Vector3>("Fruit Machine",new Vector3(-472.4251f, -10.16435f, 45.31074f)));
            dropLocations.Add(new Tuple<String, Vector3>("Serenity Wellness",new Vector3(-502.2782f, 21.85744f, 44.67794f)));
            dropLocations.Add(new Tuple<String, Vector3>("Rockford Plaza",new Vector3(-98.19872f, -120.9864f, 57.66465f)));
            dropLocations.Add(new Tuple<String, Vector3>("Lucky Plucker",new Vector3(-585.1338f, -865.8615f, 25.77328f)));
            dropLocations.Add(new Tuple<String, Vector3>("Wook Noodle House",new Vector3(-648.7932f, -880.1857f, 24.51773f)));
            dropLocations.Add(new Tuple<String, Vector3>("Del Perro Pier",new Vector3(-1613.505f, -959.5275f, 12.92637f)));
        }

        /// <summary>
        /// Abandons the current fare at any stage. Each teardown step is guarded, so it also works
        /// when no drop-off blip or passenger was ever created.
        /// </summary>
        private void CancelRide()
        {
            if (boltDropOffBlip != null)
            {
                boltDropOffBlip.Alpha = 0;
                boltDropOffBlip.Delete();
            }
            if (boltPassenger != null)
            {
                boltPassenger.Delete();
                // Clearing the field makes a later cancel skip the passenger instead of calling
                // Delete on it again.
                boltPassenger = null;
            }
            fairActiveBolt = false;
            // Puts the phone contact's label back to its default text.
            contactBoltJob.Name = "Bolt Job";
            isActivityActive = false;
            // Stops any next-order wait that PayForBoltJob started.
            acceptOrderTime = false;
        }

        /// <summary>
        /// Settles a completed fare. The lifetime counters are re-read from config first, so the
        /// values stored in the file, not the fields, are the base that this fare is added to.
        /// </summary>
        private void PayForBoltJob()
        {
            boltFaresComplete = UltimateConfig.GetValue<int>("BOLT", "Fares", 0);
            boltMoneyEarned = UltimateConfig.GetValue<int>("BOLT", "MoneyEarned", 0);
            boltRepuation = UltimateConfig.GetValue<float>("BOLT", "Reputation", 0);
            // Combines this ride's rating (boltCurrentRep) with the stored lifetime rating through
            // CalculateAverage. This must happen before boltCurrentRep is reset further down.
            boltRepuation = CalculateAverage(boltRepuation, boltCurrentRep);
            boltFaresComplete++;
            boltMoneyEarned += fairPriceBolt;
            // Formats to one decimal place for display, so 4.26 shows as 4.3.
            string repInString = boltRepuation.ToString("0.0");
            string currentRepInString = boltCurrentRep.ToString("0.0");
            Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
            // The notice shows this ride's rating and price next to the updated lifetime fare
            // count and lifetime rating.
            notifyAboveMap("Performance", "BOLT",
                $"Rep: ~y~{currentRepInString} Stars~n~~s~Money Earned: ~g~${fairPriceBolt}~n~~s~Fairs Complete: ~b~{boltFaresComplete}~n~~s~Life Rep: ~y~{repInString} Stars",
                "ProjectIxtatra", "BoltImage");
            // The balance is re-read from config rather than taken from the field, and then the
            // fare is added. For example, a stored 1000 with fairPriceBolt 12 gives 1012.
            BankBalance = UltimateConfig.GetValue<int>("MONEY", "Bank Balance", 0);
            BankBalance = BankBalance + fairPriceBolt;
            
            // A tip is paid only when this ride's rating is at least 5, and the bank transaction
            // notice is shown only in that case.
            if (boltCurrentRep >= 5)
            {
                System.Random tipCalculator = new System.Random();
                // Next(5, 25) excludes the upper bound, so the tip ranges from 5 to 24. With a
                // fare of 12 and a tip of 7, the balance rises by 19 and the bank notice reports
                // $19.
                int tip = tipCalculator.Next(5, 25);
                BankBalance = BankBalance + tip;
                int total = fairPriceBolt + tip;
                
                notifyAboveMap("TIP", "BOLT", $"You earned a tip of ~g~${tip} ~s~from your last ride", "ProjectIxtatra", "BoltImage");
                notifyAboveMap("Transaction", "Maze Bank", $"You have been paid ~g~${total} ~s~from Bolt.", "CHAR_BANK_MAZE", "CHAR_BANK_MAZE");
            }
            // The bank balance is written and saved here. The BOLT totals follow in a separate
            // write and save.
            UltimateConfig.SetValue("MONEY", "Bank Balance", BankBalance);
            UltimateConfig.Save();
            // Resets the per-ride values for the next fare: a price of 5 and a rating of 5.
            fairPriceBolt = 5;
            boltCurrentRep = 5;
            UltimateConfig.SetValue("BOLT", "Fares", boltFaresComplete);
            UltimateConfig.SetValue("BOLT", "MoneyEarned", boltMoneyEarned);
            UltimateConfig.SetValue("BOLT", "Reputation", boltRepuation);
            UltimateConfig.Save();
            // Reads back the count just written. The milestone checks below use exact equality, so
            // each notice fires only on the fare that brings the count to 10, 20, 40, 60, 80 or
            // 100.
            boltFaresComplete = UltimateConfig.GetValue<int>("BOLT", "Fares", 0);
            if (boltFaresComplete == 10)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~10 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            if (boltFaresComplete == 20)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~20 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            if (boltFaresComplete == 40)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~40 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            if (boltFaresComplete == 60)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~60 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            if (boltFaresComplete == 80)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~80 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            if (boltFaresComplete == 100)
            {
                Audio.PlaySoundAndForget("Text_Arrive_Tone", "Phone_SoundSet_Default");
                notifyAboveMap("Pay Increase", "BOLT","~g~Congratulations ~s~on ~y~100 ~s~fares complete, We have updated your starting charge price.","ProjectIxtatra", "BoltImage");
            }
            // Records the game clock in milliseconds and raises acceptOrderTime, which starts the
            // wait before the next order. CancelRide clears this flag.
            timeToAcceptOrder = Game.GameTime;
            acceptOrderTime = true;
        }
    }
}

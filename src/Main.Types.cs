/*
 * Collects shared types for the mod: the Main partial class adds a police-vehicle check, a
 * traffic-violation record and the step enums its state machines move through, while separate
 * classes handle money and inventory. ProjectIxtatraMoney keeps no state of its own; each call
 * loads the settings INI, changes one value under the MONEY section and saves it back. Inventory
 * serves both as a single item record and as a container: a container instance holds item
 * instances in a name-keyed dictionary that Load fills from an XML file and Save writes back.
 * Because Load clears that dictionary, it must run before items are added if earlier contents
 * should survive.
 */
using GTA;
using GTA.Math;
using LemonUI;
using LemonUI.Menus;
using LemonUI.Scaleform;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        /// <summary>
        /// Judges by the vehicle model's law-enforcement flag alone, so any vehicle of a police
        /// model counts regardless of who is driving it.
        /// </summary>
        internal static bool IsVehicleAPoliceVehicle(Vehicle vehicle)
        {
            return vehicle.Model.IsLawEnforcementVehicle;
        }

        // ==============================
        //   TRAFFIC VIOLATION CLASSES
        // ==============================

        public class TrafficViolation
        {
            public string ViolationType { get; set; }
            /// <summary>
            /// Stored as float, but the constructor only accepts an int, so values set through it
            /// are always whole numbers.
            /// </summary>
            public float Value { get; set; }
            public string Location { get; set; }
            public int Fine { get; set; }

            /// <summary>
            /// Copies the four arguments into the properties; the int value widens to float, so 85
            /// becomes 85.0.
            /// </summary>
            public TrafficViolation(string violationType, int value, string location, int fine)
            {
                ViolationType = violationType;
                Value = value;
                Location = location;
                Fine = fine;
            }
        }

        // ==============================
        //         STATE ENUMS
        // ==============================

        /// <summary>
        /// The side-of-road argument GetPositionOnRoadside passes to the native as an integer.
        /// </summary>
        public enum Direction
        {
        }

        /// <summary>
        /// Entry has value 0, so it is the default of a fresh field of this type.
        /// </summary>
        private enum FirstTimeSetupStates
        {
            Entry,
            Welcome,
            Middle
        }

        /// <summary>
        /// Off is 0 and therefore the default; One through Seven follow in declaration order, so
        /// incrementing the value moves to the next step.
        /// </summary>
        private enum PassingOutState
        {
            Off,
            One,
            Two,
            Three,
            Four,
            Five,
            Six,
            Seven
        }

        /// <summary>
        /// Off (0) is the default; the other members name the landing page and one screen per test
        /// kind and vehicle type.
        /// </summary>
        private enum LandingPageStates
        {
            Off,
            LandingPage,
            CarTheory,
            BikeTheory,
            TruckTheory,
            CarPractical,
            BikePractical,
            TruckPractical
        }

        /// <summary>
        /// The car, bike and truck theory enums share this layout: closing the landing page, five
        /// question pages, then a pass page or a fail page.
        /// </summary>
        private enum CarTheoryStates
        {
            Off,
            CloseLanding,
            Page1, Page2, Page3, Page4, Page5,
            PassPage,
            FailPage
        }

        /// <summary>
        /// The bike practical enum has the same members; the truck version replaces the engine and
        /// horn steps with a trailer connection step.
        /// </summary>
        private enum CarPracticalTheoryStates
        {
            Off,
            CloseLanding,
            Spawn,
            Enter,
            StartTheEngine,
            UseTheHorn,
            PullOff,
            Drive
        }

        private enum BikeTheoryStates
        {
            Off,
            CloseLanding,
            Page1, Page2, Page3, Page4, Page5,
            PassPage,
            FailPage
        }

        private enum BikePracticalTheoryStates
        {
            Off,
            CloseLanding,
            Spawn,
            Enter,
            StartTheEngine,
            UseTheHorn,
            PullOff,
            Drive
        }

        private enum TruckTheoryStates
        {
            Off,
            CloseLanding,
            Page1, Page2, Page3, Page4, Page5,
            PassPage,
            FailPage
        }

        private enum TruckPracticalTheoryStates
        {
            Off,
            CloseLanding,
            Spawn,
            Enter,
            ConnectTheTrailer,
            Drive
        }

        /// <summary>
        /// This enum has no Off member, so its default value (0) is Started.
        /// </summary>
        private enum PullOverStates
        {
            Started,
            InformPullOver,
            FollowPlayer,
            GetBehindPlayer,
            InformEngineOff,
            MakeCutscene,
            ShowCutscene,
            FreezeOrUnfreeze,
            WaitedForCop,
            IssueViolations,
            CheckViolations,
            InformStepOut,
            ImpoundVehicle,
            movevehcile,
            BeforeStepOut,
            Before2,
            SteppedOut,
            MakeWanted,
            CancelChase,
            CopPursuit,
            AfterTicketed,
            PuthandssUp,
            endTimer,
            End,
            OutrunPolice
        }

        /// <summary>
        /// Off is the default (0) here and in each job enum that follows.
        /// </summary>
        private enum DrugPickUpNormal
        {
            Off, SetUp, GoTo, speaktoplayer, end, wait60
        }

        private enum GasDeliveryStates
        {
            Off,
            AttachTrailer,
            GoToDropOff,
            Fail,
            Pay,
            passTime,
            returnBack
        }

        private enum DrugSaleStates
        {
            Off,
            NearSale,
            CheckIfInVechile,
            SpeechPed,
            wanderoff,
            delete,
            pedIsDead
        }

        private enum TaxiLiftStates
        {
            Off,
            spawnTaxiAndPed,
            findPosNearPlayer,
            waitForEnter,
            GoTo,
            Charge
        }

        private enum BoltJobStates
        {
            Off,
            SetUp,
            EnterVehicle,
            WaitForCustomer,
            GoToDropOff,
            DroppedOff,
            fired
        }

        /// <summary>
        /// Members carry explicit values rather than 0, 1, 2 and so on, so casting one to int
        /// yields that number; for example, Police gives 7.
        /// </summary>
        private enum IncidentTypes
        {
            FireDepartment = 3,
            Paramedics = 5,
            Police = 7,
            PedsInCavalcades = 11,
            Merryweather = 14
        }
    }

    public class ProjectIxtatraMoney
    {
        /// <summary>
        /// A relative path, so it resolves against the process's current working directory.
        /// </summary>
        private static readonly string iniPath = "./scripts/ProjectIxtatra/Settings/PS.ini";

        public static void DepositBank(int amount)
        {
            // The file is reloaded on every call, so values written elsewhere since the last call
            // are picked up.
            ScriptSettings ini = ScriptSettings.Load(iniPath);

            // A missing key reads as 0, so a first deposit of 250 stores 250.
            int bankBal = ini.GetValue<int>("MONEY", "Bank Balance", 0);
            bankBal += amount;

            ini.SetValue("MONEY", "Bank Balance", bankBal);
            ini.Save();
        }

        /// <summary>
        /// Always returns true after saving; the amount is added unchecked, so a negative amount
        /// lowers the debt.
        /// </summary>
        public static bool IncreaseBanKDebt(int amount)
        {
            ScriptSettings ini = ScriptSettings.Load(iniPath);

            int currentDebt = ini.GetValue<int>("MONEY", "Bank Debt", 0);
            currentDebt += amount;

            ini.SetValue("MONEY", "Bank Debt", currentDebt);
            ini.Save();
            return true;
        }

        public static void GiveDirtyCash(int amount)
        {
            ScriptSettings ini = ScriptSettings.Load(iniPath);

            int dirtyCash = ini.GetValue<int>("MONEY", "Dirty Cash", 0);
            dirtyCash += amount;

            ini.SetValue("MONEY", "Dirty Cash", dirtyCash);
            ini.Save();
        }

        /// <summary>
        /// Returns early without touching the file when the balance is short: with 500 stored,
        /// spending 200 saves 300 and returns true, while spending 600 returns false and leaves
        /// 500.
        /// </summary>
        public static bool SpendDirtyCash(int amount)
        {
            ScriptSettings ini = ScriptSettings.Load(iniPath);

            int dirty = ini.GetValue("MONEY", "Dirty Cash", 0);
            if (amount > dirty)
                return false;

            dirty -= amount;

            ini.SetValue("MONEY", "Dirty Cash", dirty);
            ini.Save();
            return true;
        }
    }

    /// <summary>
    /// Holds a customer's name, model name and phone number, with no behaviour of its own.
    /// </summary>
    public class DealingCustomer
    {
        public string CustomerName { get; set; }
        public string CustomerModelName { get; set; }
        public int CustomerPhoneNumber { get; set; }

        public DealingCustomer(string customerName, string modelName, int phoneNumber)
        {
            CustomerName = customerName;
            CustomerModelName = modelName;
            CustomerPhoneNumber = phoneNumber;
        }
    }

    public class Inventory
    {
        public string Name { get; set; }
        public int Quantity { get; set; }
        public int Weight { get; set; }

        /// <summary>
        /// Each instance gets its own dictionary, including item instances created by AddItem or
        /// FromXml, but only the container instance fills it.
        /// </summary>
        private Dictionary<string, Inventory> items = new Dictionary<string, Inventory>();
        /// <summary>
        /// A relative path; Save and Load create the Settings directory before writing to it.
        /// </summary>
        private readonly string filePath = "scripts/ProjectIxtatra/Settings/Inventory.xml";

        public Inventory() { }

        public Inventory(string name, int quantity, int weight)
        {
            Name = name;
            Quantity = quantity;
            Weight = weight;
        }

        public XElement ToXml()
        {
            return new XElement("Item",
                new XAttribute("Name", Name),
                new XAttribute("Quantity", Quantity),
                new XAttribute("Weight", Weight)
            );
        }

        /// <summary>
        /// Reverses ToXml. Every Item element needs Name, Quantity and Weight attributes, with
        /// integer text in the last two, or the attribute lookup or int.Parse throws.
        /// </summary>
        public static Inventory FromXml(XElement element)
        {
            return new Inventory(
                element.Attribute("Name").Value,
                int.Parse(element.Attribute("Quantity").Value),
                int.Parse(element.Attribute("Weight").Value)
            );
        }
        /// <summary>
        /// A repeated name only raises the quantity and keeps the first weight: adding Water 2 with
        /// weight 1, then Water 3 with weight 5, leaves quantity 5 and weight 1.
        /// </summary>
        public void AddItem(string name, int quantity, int weight)
        {
            if (items.ContainsKey(name))
                items[name].Quantity += quantity;
            else
                items[name] = new Inventory(name, quantity, weight);
        }

        /// <summary>
        /// Refuses partial removal: with 5 held, removing 6 returns false and changes nothing,
        /// while removing 5 deletes the entry so GetQuantity then reports 0.
        /// </summary>
        public bool RemoveItem(string name, int quantity)
        {
            if (items.TryGetValue(name, out Inventory item) && item.Quantity >= quantity)
            {
                item.Quantity -= quantity;
                if (item.Quantity <= 0) items.Remove(name);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unknown names give 0 instead of throwing.
        /// </summary>
        public int GetQuantity(string name) => items.ContainsKey(name) ? items[name].Quantity : 0;
        public int GetWeight(string name) => items.ContainsKey(name) ? items[name].Weight : 0;

        /// <summary>
        /// Rewrites the whole file from the dictionary, so entries removed in memory also disappear
        /// from disk.
        /// </summary>
        public void Save()
        {
            XElement root = new XElement("Inventory");

            foreach (Inventory item in items.Values)
            {
                root.Add(item.ToXml());
            }

            Directory.CreateDirectory("scripts/ProjectIxtatra/Settings");
            root.Save(filePath);
        }

        public void Load()
        {
            // If the file is missing, an empty Inventory root is written first, so the load below
            // always has a file to read.
            if (!File.Exists(filePath))
            {
                XElement root = new XElement("Inventory");
                Directory.CreateDirectory("scripts/ProjectIxtatra/Settings");
                root.Save(filePath);
            }

            XElement doc = XElement.Load(filePath);
            // Clearing first discards items added before Load and replaces them with the file's
            // contents.
            items.Clear();

            foreach (XElement element in doc.Elements("Item"))
            {
                Inventory item = FromXml(element);
                // Assigning by index rather than calling Add lets a later Item with a repeated
                // name overwrite the earlier one instead of throwing.
                items[item.Name] = item;
            }
        }
        /// <summary>
        /// Totals each entry's Weight once, without multiplying by Quantity.
        /// </summary>
        public void GetInventoryWeight()
        {
            int totalWeight = 0;

            foreach (var item in items.Values)
            {
                totalWeight += item.Weight;
            }
        }
    }
}

/*
 * Spawns an ambulance with a paramedic driver on a street near the player and sends it driving
 * toward the player, storing both in the class fields ambulance and paramedic. Separately,
 * GetMoney reads the total cash stat of one of the three story characters.
 */
using System.Runtime;
using System.Runtime.Versioning;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using LemonUI;
using static System.Net.Mime.MediaTypeNames;

namespace ProjectIxtatra
{
    public partial class Main : Script
    {
        void CallParamedic()
        {
            Vector3 playerPosition = GTA.Game.Player.Character.Position;
            // Takes a point about 150 units from the player and snaps it to the nearest street so
            // the ambulance appears on a road.
            Vector3 spawnPosition = GTA.World.GetNextPositionOnStreet(playerPosition.Around(150f));
            Model vehicleModel = new Model(GTA.VehicleHash.Ambulance);
            vehicleModel.Request(500);
            // If the model fails to load within 500 ms, nothing is spawned and both fields keep
            // their earlier values.
            if (vehicleModel.IsInCdImage && vehicleModel.IsValid)
            {
                ambulance = GTA.World.CreateVehicle(vehicleModel, spawnPosition);
                ambulance.PlaceOnGround();
                ambulance.IsSirenActive = true;
                Model pedModel = new GTA.Model(PedHash.Paramedic01SMM);
                pedModel.Request(500);
                if (pedModel.IsInCdImage && pedModel.IsValid)
                {
                    paramedic = GTA.World.CreatePed(pedModel, spawnPosition);
                    paramedic.SetIntoVehicle(ambulance, VehicleSeat.Driver);
                    paramedic.KeepTaskWhenMarkedAsNoLongerNeeded = true;
                    paramedic.BlockPermanentEvents = true;
                    // The destination is the player position captured on entry, so the ambulance
                    // will not follow a player who moves afterwards.
                    GTA.Native.Function.Call(Hash.TASK_VEHICLE_DRIVE_TO_COORD, paramedic, ambulance, playerPosition.X, playerPosition.Y, playerPosition.Z, 40.0f, 1, vehicleModel.Hash, 262144, 5.0f, 0);
                }
            }

        }
        public unsafe int GetMoney(PedHash ped)
        {
            uint hash;
            switch (ped)
            {
                case PedHash.Michael:
                    hash = StringHash.AtStringHash("SP0_TOTAL_CASH");
                    break;
                case PedHash.Franklin:
                    hash = StringHash.AtStringHash("SP1_TOTAL_CASH");
                    break;
                case PedHash.Trevor:
                    hash = StringHash.AtStringHash("SP2_TOTAL_CASH");
                    break;

                // Any other ped yields 0, the same result as a character with no cash.
                default:
                    return 0;
            }

            int value = 0;
            // The native writes the stat into value through its address, which is why the method
            // is unsafe.
            Function.Call(Hash.STAT_GET_INT, hash, &value, -1);

            return value;

        }




    }
}

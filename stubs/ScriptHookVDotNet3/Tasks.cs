// Stand-in for ScriptHookVDotNet v3's GTA.TaskInvoker and TaskSequence: a ped's tasks. Each task ends at once:
// entering / leaving a vehicle seats / unseats the ped (a leave given outside a sequence ends when the frame
// ends, as getting out takes a moment), going somewhere puts it there, turning sets the heading, playing an
// animation records it (see Ped.Animations); escorting keeps the ped's vehicle by the target every frame until the
// ped is given another task. A sequence records its tasks and performs them in order on the ped it is given to.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
	public sealed class TaskInvoker
	{
		readonly Ped ped;
		readonly List<Action<Ped>> recorder;

		internal TaskInvoker(Ped ped)
		{
			this.ped = ped;
		}

		internal TaskInvoker(List<Action<Ped>> recorder)
		{
			this.recorder = recorder;
		}

		void Do(Action<Ped> action)
		{
			if (recorder != null)
				recorder.Add(action);
			else if (ped != null && ped.Exists())
			{
				ped.Ongoing = null;
				action(ped);
			}
		}

		public void ClearAll() => Do(p => p.Animations.Clear());
		public void ClearAllImmediately() => Do(p => p.Animations.Clear());

		public void Pause(int duration) => Do(p => { });
		public void StandStill(int duration) => Do(p => p.Velocity = Vector3.Zero);
		public void WanderAround(Vector3 position, float radius) => Do(p => { });
		public void Wander(float heading, bool unknown) => Do(p => p.Heading = heading);
		public void LookAt(Entity target, int duration = -1) => Do(p => { });
		public void LookAt(Vector3 position, int duration = -1) => Do(p => { });

		public void TurnTo(Entity target, int duration = -1) => Do(p => p.Heading = (target.Position - p.Position).ToHeading());

		public void GoTo(Entity target, Vector3 offset = default, int timeout = -1) => Do(p => MoveTo(p, target.GetOffsetPosition(offset)));
		public void GoStraightTo(Vector3 position, int timeout = -1, float targetHeading = 0f, float distanceToSlide = 0f) => Do(p =>
		{
			MoveTo(p, position);
			p.Heading = targetHeading;
		});

		public void SlideTo(Vector3 position, float heading) => Do(p =>
		{
			MoveTo(p, position);
			p.Heading = heading;
		});

		static void MoveTo(Ped p, Vector3 position)
		{
			if (!p.IsInVehicle())
				p.Position = position;
		}

		public void EnterVehicle(Vehicle vehicle, VehicleSeat seat = VehicleSeat.Driver, int timeout = -1, float speed = 1f, EnterVehicleFlags flag = EnterVehicleFlags.None) => Do(p => p.SetIntoVehicle(vehicle, seat));
		public void LeaveVehicle(LeaveVehicleFlags flags = LeaveVehicleFlags.None) => Leave(null);
		public void LeaveVehicle(Vehicle vehicle, bool closeDoor) => Leave(vehicle);

		// Given on its own, leaving takes until game time next passes (the end of the frame); in a sequence the
		// ped is out at once, so the next step of the sequence runs on foot.
		void Leave(Vehicle vehicle)
		{
			if (recorder != null)
				recorder.Add(p =>
				{
					if (vehicle == null || p.IsInVehicle(vehicle))
						p.LeaveVehicleNow();
				});
			else if (ped != null && ped.Exists() && (vehicle == null ? ped.IsInVehicle() : ped.IsInVehicle(vehicle)))
				ped.leaving = true;
		}

		// A driving task ends at once: the vehicle is at its destination.
		public void DriveTo(Vehicle vehicle, Vector3 target, float speed, VehicleDrivingFlags drivingFlags, float radius) => Do(p => vehicle.Position = target);
		public void StartVehicleMission(Vehicle vehicle, Vehicle target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true) => Do(p => { });
		public void StartVehicleMission(Vehicle vehicle, Ped target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true) => Do(p => { });
		public void VehicleEscort(Vehicle vehicle, Ped target, VehicleEscortType escortType, float speed, VehicleDrivingFlags drivingFlags, float minDistance, int minHeightAboveTerrain, float noRoadsDistance) => Do(p => p.Ongoing = () => Escort(p, vehicle, target.CurrentVehicle ?? (Entity)target, escortType, minDistance));

		// Keeps the escorting ped's vehicle at the given side of the target, minDistance away.
		static void Escort(Ped p, Vehicle vehicle, Entity target, VehicleEscortType escortType, float minDistance)
		{
			if (target == null || !target.Exists() || !p.IsInVehicle(vehicle))
				return;
			Vector3 offset = escortType == VehicleEscortType.Front ? new Vector3(0f, minDistance, 0f)
				: escortType == VehicleEscortType.Left ? new Vector3(-minDistance, 0f, 0f)
				: escortType == VehicleEscortType.Right ? new Vector3(minDistance, 0f, 0f)
				: new Vector3(0f, -minDistance, 0f);
			vehicle.Position = target.GetOffsetPosition(offset);
			vehicle.Heading = target.Heading;
		}

		public void PlayAnimation(string animDict, string animName) => PlayAnimation(animDict, animName, 8f, -1, AnimationFlags.None);
		public void PlayAnimation(string animDict, string animName, float blendInSpeed, int duration, AnimationFlags flags) => Do(p => p.Animations.Add(animDict + "/" + animName));

		public void PerformSequence(TaskSequence sequence)
		{
			if (recorder != null)
			{
				recorder.AddRange(sequence.Tasks);
				return;
			}
			if (ped == null || !ped.Exists())
				return;
			foreach (Action<Ped> task in sequence.Tasks)
				task(ped);
		}
	}

	public sealed class TaskSequence
	{
		internal readonly List<Action<Ped>> Tasks = new List<Action<Ped>>();

		public TaskSequence()
		{
			AddTask = new TaskInvoker(Tasks);
		}

		public TaskInvoker AddTask { get; }
	}

	[Flags]
	public enum AnimationFlags
	{
		None = 0,
		Loop = 1,
		EndsInDeadPose = 2,
		NotInterruptable = 8,
		UpperBodyOnly = 16,
		AllowRotation = 32,
		HideWeapon = 64,
	}

	[Flags]
	public enum EnterVehicleFlags
	{
		None = 0,
		ResumeIfInterrupted = 1,
	}

	[Flags]
	public enum LeaveVehicleFlags
	{
		None = 0,
		WarpIfDoorBlocked = 262144,
	}

	public enum VehicleMissionType
	{
		Ram = 2,
		EscortRear = 14,
	}

	public enum VehicleEscortType
	{
		Behind = -1,
		Left = 0,
		Right = 1,
		Front = 3,
	}
}

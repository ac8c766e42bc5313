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
		public void ClearAnimation(string animDict, string animName) => Do(p => p.Animations.Remove(animDict + "/" + animName));
		public void ClearLookAt() => Do(p => { });
		public void ClearSecondary() => Do(p => { });

		public void Pause(int duration) => Do(p => { });
		public void StandStill(int duration) => Do(p => p.Velocity = Vector3.Zero);
		public void Wait(int duration) => Do(p => { });
		public void WanderAround() => Do(p => { });
		public void WanderAround(Vector3 position, float radius) => Do(p => { });
		public void Wander(float heading, bool unknown) => Do(p => p.Heading = heading);
		public void LookAt(Entity target, int duration = -1) => Do(p => { });
		public void LookAt(Vector3 position, int duration = -1) => Do(p => { });

		public void TurnTo(Entity target, int duration = -1) => Do(p => p.Heading = (target.Position - p.Position).ToHeading());
		public void TurnTo(Vector3 target, int duration = -1) => Do(p => p.Heading = (target - p.Position).ToHeading());

		public void GoTo(Entity target, Vector3 offset = default, int timeout = -1) => Do(p => MoveTo(p, target.GetOffsetPosition(offset)));
		public void GoTo(Vector3 position, int timeout = -1) => Do(p => MoveTo(p, position));
		public void GoStraightTo(Vector3 position, int timeout = -1, float targetHeading = 0f, float distanceToSlide = 0f) => Do(p =>
		{
			MoveTo(p, position);
			p.Heading = targetHeading;
		});
		public void RunTo(Vector3 position, bool ignorePaths = false, int timeout = -1) => Do(p => MoveTo(p, position));
		public void FollowToOffsetFromEntity(Entity target, Vector3 offset, float movementSpeed, int timeout = -1, float distanceToFollow = 10f, bool persistFollowing = true) => Do(p => MoveTo(p, target.GetOffsetPosition(offset)));

		public void SlideTo(Vector3 position, float heading) => Do(p =>
		{
			MoveTo(p, position);
			p.Heading = heading;
		});

		public void AchieveHeading(float heading, int timeout = 0) => Do(p => p.Heading = heading);

		static void MoveTo(Ped p, Vector3 position)
		{
			if (!p.IsInVehicle())
				p.Position = position;
		}

		public void EnterVehicle(Vehicle vehicle, VehicleSeat seat = VehicleSeat.Driver, int timeout = -1, float speed = 1f, EnterVehicleFlags flag = EnterVehicleFlags.None) => Do(p => p.SetIntoVehicle(vehicle, seat));
		public void WarpIntoVehicle(Vehicle vehicle, VehicleSeat seat) => Do(p => p.SetIntoVehicle(vehicle, seat));
		public void LeaveVehicle(LeaveVehicleFlags flags = LeaveVehicleFlags.None) => Leave(null);
		public void LeaveVehicle(Vehicle vehicle, bool closeDoor) => Leave(vehicle);
		public void LeaveVehicle(Vehicle vehicle, LeaveVehicleFlags flags) => Leave(vehicle);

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
		public void WarpOutOfVehicle(Vehicle vehicle) => Do(p => p.LeaveVehicleNow());

		// A driving task ends at once: the vehicle is at its destination.
		public void DriveTo(Vehicle vehicle, Vector3 target, float radius, float speed, DrivingStyle style = DrivingStyle.Normal) => Do(p => vehicle.Position = target);
		public void DriveTo(Vehicle vehicle, Vector3 target, float speed, VehicleDrivingFlags drivingFlags, float radius) => Do(p => vehicle.Position = target);
		public void CruiseWithVehicle(Vehicle vehicle, float speed, DrivingStyle style = DrivingStyle.Normal) => Do(p => { });
		public void CruiseWithVehicle(Vehicle vehicle, float speed, VehicleDrivingFlags drivingFlags) => Do(p => { });
		public void StartVehicleMission(Vehicle vehicle, Vehicle target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true) => Do(p => { });
		public void StartVehicleMission(Vehicle vehicle, Ped target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true) => Do(p => { });
		public void StartVehicleMission(Vehicle vehicle, Vector3 target, VehicleMissionType missionType, float cruiseSpeed, VehicleDrivingFlags drivingFlags, float targetReachedDist, float straightLineDist, bool driveAgainstTraffic = true) => Do(p => vehicle.Position = target);
		public void VehicleEscort(Vehicle vehicle, Vehicle target, VehicleEscortType escortType, float speed, VehicleDrivingFlags drivingFlags, float minDistance, int minHeightAboveTerrain, float noRoadsDistance) => Do(p => p.Ongoing = () => Escort(p, vehicle, target, escortType, minDistance));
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
		public void ParkVehicle(Vehicle vehicle, Vector3 position, float heading, float radius = 20f, bool keepEngineOn = false) => Do(p =>
		{
			vehicle.Position = position;
			vehicle.Heading = heading;
		});

		public void PlayAnimation(string animDict, string animName) => PlayAnimation(animDict, animName, 8f, -1, AnimationFlags.None);
		public void PlayAnimation(string animDict, string animName, float speed, int duration, float playbackRate) => PlayAnimation(animDict, animName, speed, duration, AnimationFlags.None);
		public void PlayAnimation(string animDict, string animName, float blendInSpeed, int duration, AnimationFlags flags) => Do(p => p.Animations.Add(animDict + "/" + animName));
		public void PlayAnimation(string animDict, string animName, float blendInSpeed, float blendOutSpeed, int duration, AnimationFlags flags, float playbackRate) => PlayAnimation(animDict, animName, blendInSpeed, duration, flags);

		public void StartScenario(string name, float heading) => Do(p => { });
		public void StartScenario(string name, Vector3 position, float heading) => Do(p => { });
		public void UseMobilePhone() => Do(p => { });
		public void PutAwayMobilePhone() => Do(p => { });
		public void HandsUp(int duration) => Do(p => { });
		public void Cower(int duration) => Do(p => { });
		public void ReactAndFlee(Ped ped) => Do(p => { });
		public void FleeFrom(Ped ped, int duration = -1) => Do(p => { });
		public void FleeFrom(Vector3 position, int duration = -1) => Do(p => { });
		public void FightAgainst(Ped target, int duration = -1) => Do(p => { });
		public void FightAgainstHatedTargets(float radius, int duration = -1) => Do(p => { });
		public void AimAt(Entity target, int duration) => Do(p => { });
		public void AimAt(Vector3 target, int duration) => Do(p => { });
		public void ShootAt(Ped target, int duration = -1, FiringPattern pattern = FiringPattern.Default) => Do(p => { });
		public void ShootAt(Vector3 position, int duration = -1, FiringPattern pattern = FiringPattern.Default) => Do(p => { });
		public void Jump() => Do(p => { });
		public void Climb() => Do(p => { });
		public void ChatTo(Ped ped) => Do(p => { });
		public void Arrest(Ped ped) => Do(p => { });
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

	public sealed class TaskSequence : IDisposable
	{
		internal readonly List<Action<Ped>> Tasks = new List<Action<Ped>>();

		public TaskSequence()
		{
			AddTask = new TaskInvoker(Tasks);
		}

		public TaskInvoker AddTask { get; }
		public int Count => Tasks.Count;
		public bool IsClosed { get; private set; }
		public int Handle => 0;

		public void Close(bool repeat = false)
		{
			IsClosed = true;
		}

		public void Dispose()
		{
		}
	}

	[Flags]
	public enum AnimationFlags
	{
		None = 0,
		Loop = 1,
		StayInEndFrame = 2,
		EndsInDeadPose = 2,
		RepositionWhenFinished = 4,
		NotInterruptable = 8,
		UpperBodyOnly = 16,
		Secondary = 32,
		AllowRotation = 32,
		HideWeapon = 64,
		CancelableWithMovement = 128,
	}

	[Flags]
	public enum EnterVehicleFlags
	{
		None = 0,
		ResumeIfInterupted = 1,
		ResumeIfInterrupted = 1,
		WarpEntryPoint = 2,
		JackAnyone = 8,
		WarpIn = 16,
		DontJackAnyone = 64,
		WarpToEntryPosition = 2,
	}

	[Flags]
	public enum LeaveVehicleFlags
	{
		None = 0,
		WarpOut = 16,
		LeaveDoorOpen = 256,
		BailOut = 4096,
		DontCloseDoor = 256,
		WarpIfDoorBlocked = 262144,
	}

	public enum VehicleMissionType
	{
		None = 0,
		Cruise = 1,
		Ram = 2,
		Block = 3,
		GoTo = 4,
		Stop = 5,
		Attack = 6,
		Follow = 7,
		Flee = 8,
		Circle = 9,
		Escort = 12,
		EscortLeft = 12,
		EscortRight = 13,
		EscortRear = 14,
		EscortFront = 15,
		FollowRecording = 15,
		PoliceBehaviour = 16,
		Crash = 20,
	}

	public enum VehicleEscortType
	{
		Rear = -1,
		Behind = -1,
		Left = 0,
		Right = 1,
		Front = 3,
	}
}

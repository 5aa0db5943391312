using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceTests
	{
		static Play Tutorial ()
		{
			var play = new Play ();
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap PlayTutorialButton", "wait 0.2");
			return play;
		}

		[Fact]
		public void TheLaunchStartsBothCarsAndTheTimerAndGradesTheStart ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			play.Do ("wait 1", "press GasPedal", "wait 1.7");
			Assert.False (meter.launched);
			Assert.False (Play.Get<FF_DragCarController> ().move);
			Assert.True (meter.isTriggered);
			play.Do ("wait 0.3");
			Assert.True (meter.launched);
			Assert.True (MissionManager.isPerfectStart);
			Assert.True (Play.Get<FF_DragCarController> ().move);
			Assert.True (Play.Get<FF_DragAIController> ().move);
			Assert.True (Play.Get<RaceTimer> ().start);
			Assert.Equal (0, MissionManager.perfectShifts);

			var late = Tutorial ();
			late.Do ("wait 3.1");
			Assert.True (Play.Get<MeterScript> ().launched);
			Assert.False (MissionManager.isPerfectStart);
		}

		[Fact]
		public void ShiftsAreGradedEarlyPerfectOrLateByTheNeedle ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			var car = Play.Get<FF_DragCarController> ();
			play.Do ("wait 1", "press GasPedal", "wait 1.9", "wait 0.3", "tap ShiftButton");
			Assert.Equal (2, car.currentgear);
			Assert.Equal (car.Early_multiplier, car.RMP_Multiplier);
			Assert.Equal (0, MissionManager.perfectShifts);

			while (meter.GasFill.fillAmount < 0.7f) play.Do ("wait 0.04");
			play.Do ("tap ShiftButton");
			Assert.Equal (car.Perfect_multiplier, car.RMP_Multiplier);
			Assert.Equal (1, MissionManager.perfectShifts);

			while (meter.GasFill.fillAmount <= meter.PerfectMax) play.Do ("wait 0.04");
			play.Do ("tap ShiftButton");
			Assert.Equal (4, car.currentgear);
			Assert.Equal (car.late_multiplier, car.RMP_Multiplier);
			Assert.Equal (1, MissionManager.perfectShifts);
		}

		[Fact]
		public void AShiftBeforeTheLaunchIsNotGraded ()
		{
			var play = Tutorial ();
			play.Do ("wait 1", "tap ShiftButton");
			Assert.Equal (0, Play.Get<FF_DragCarController> ().currentgear);
			play.Do ("wait 2.5");
			Assert.Equal (1, Play.Get<FF_DragCarController> ().currentgear);
		}

		[Fact]
		public void ANeedleLeftAloneFallsBackToTheFloor ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			play.Do ("wait 1", "press GasPedal", "wait 1");
			float revved = meter.GasFill.fillAmount;
			play.Do ("release GasPedal", "wait 0.5");
			Assert.True (meter.GasFill.fillAmount < revved);
			Assert.False (meter.isTriggered);
			play.Do ("wait 2");
			Assert.True (meter.GasFill.fillAmount <= 0.26f);
		}
	}
}

/*
 * Checks the energy bar, the refill countdowns and the refill panels, all of which depend on the
 * stored refill time. RefilledAgo backdates InitialTimeInSeconds so a test can set how long ago
 * the last refill was without waiting. The tests then expect one energy per whole ten-minute
 * interval, at most eight, and a countdown showing what is left of the current interval.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnergyTests {

	/// <summary>
	/// The energy bar: eight icons, its countdown label and EnergyUI. A negative energy leaves the
	/// player's first run to come.
	/// </summary>
	static EnergyUI Bar (int energy, int secondsSinceRefill) {
		LionLevel.Open(1, 1);
		EnergyHandler.isTimerActive = true;
		if (energy >= 0) {
			PlayerPrefs.SetInt("InitializeEnergy", 1);
			EnergyHandler.SetEnergy(energy);
		}
		EnergyUI bar = Given.Obj("EnergyBar").AddComponent<EnergyUI>();
		bar.EnergyLevelList = Enumerable.Range(0, 8).Select(i => Given.Obj("Icon " + i)).ToArray();
		bar.EnergyTimerLbl = Given.Label("Countdown").gameObject;
		RefilledAgo(secondsSinceRefill);
		return bar;
	}

	/// <summary>
	/// Stores the current time in seconds minus the given seconds, read from a throwaway EnergyUI.
	/// For example, 450 makes the last refill 7.5 minutes old.
	/// </summary>
	static void RefilledAgo (int seconds) {
		PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(new EnergyUI().TimeInSeconds()) - seconds);
	}

	static int Icons (EnergyUI bar) {
		return bar.EnergyLevelList.Count(icon => icon.activeSelf);
	}

	[Fact]
	public void FirstRunGivesEightIconsFollowTheEnergyAndWholeIntervalsGrantEnergy () {
		// No InitializeEnergy flag means a first run, which is expected to start at the full
		// eight.
		EnergyUI bar = Bar(-1, 0);
		Host.Frame(0.05f);
		Assert.Equal(8, EnergyHandler.GetEnergy());
		Assert.Equal(8, Icons(bar));

		EnergyHandler.SetEnergy(3);
		bar.PlusOrMinusEnergyLevel();
		Assert.Equal(new[] { true, true, true, false, false, false, false, false }, bar.EnergyLevelList.Select(icon => icon.activeSelf));

		// 25 minutes holds two whole ten-minute intervals, so energy 3 becomes 5 and five icons
		// show.
		RefilledAgo(25 * 60);
		Host.Play(10.5f);
		Assert.Equal(5, EnergyHandler.GetEnergy());
		Assert.Equal(5, Icons(bar));

		// Nine minutes is not a whole interval, so nothing is added. 95 minutes holds nine
		// intervals, but 5 + 9 is capped at 8.
		RefilledAgo(9 * 60);
		Host.Play(10f);
		Assert.Equal(5, EnergyHandler.GetEnergy());
		RefilledAgo(95 * 60);
		Host.Play(10f);
		Assert.Equal(8, EnergyHandler.GetEnergy());
	}

	[Fact]
	public void AtZeroEnergyGrantsWaitForTheCountdownToReadZero () {
		// At zero energy with 35 minutes elapsed, the grant waits while the countdown still reads
		// 00:05 and the timer is paused.
		EnergyUI bar = Bar(0, 35 * 60);
		UILabel countdown = bar.EnergyTimerLbl.GetComponent<UILabel>();
		countdown.text = "00:05";
		Host.Play(10.5f);
		Assert.Equal(0, EnergyHandler.GetEnergy());
		Assert.False(EnergyHandler.isTimerActive);

		countdown.text = "00:00";
		Host.Frame(0.05f);
		// Once the label reads 00:00, the three whole intervals are granted, the countdown hides
		// and the timer resumes.
		Assert.Equal(3, EnergyHandler.GetEnergy());
		Assert.Equal(3, Icons(bar));
		Assert.False(countdown.gameObject.activeSelf);
		Assert.True(EnergyHandler.isTimerActive);
	}

	[Fact]
	public void RefillCountdownShowsMinutesAndSecondsAndItsExpiryRestoresOneEnergy () {
		EnergyUI bar = Bar(0, 450);
		EnergyTimer timer = bar.gameObject.AddComponent<EnergyTimer>();
		UILabel label = Given.Label("RefillTimer");
		timer.EnergyRefillTimerLbl = label.gameObject;
		Host.Frame(0.05f);
		// 600 − 450 = 150 s is 02:30, or 02:29 if a second ticks before the label is drawn.
		Assert.Matches("^02:(30|29)$", label.text);
		Assert.Equal(0, Icons(bar));

		// Up to three frames with the interval just ended, until the label reaches 00:00.
		for (int tries = 0; label.text != "00:00" && tries < 3; tries++) {
			RefilledAgo(600);
			Host.Frame(0.05f);
		}
		RefilledAgo(605);
		Host.Frame(0.05f);
		Assert.Equal(1, EnergyHandler.GetEnergy());
		Assert.False(label.gameObject.activeSelf);
		Assert.Equal(1, Icons(bar));
		Assert.True(EnergyHandler.isTimerActive);
		Host.Frame(0.05f);
		// An extra frame after the refill must log no error line.
		Assert.False(Given.Errors());

		// The interval ran out while the countdown was not on screen.
		EnergyHandler.SetEnergy(0);
		// 700 s holds one whole interval, so zero energy becomes 1 even with the countdown off
		// screen.
		RefilledAgo(700);
		Host.Play(0.1f);
		Assert.Equal(1, EnergyHandler.GetEnergy());
	}

	[Fact]
	public void GameplayRefillPanelCountsDownAndOffersTheRefillByTheGemBalance () {
		LionLevel.Open(1, 1);
		// The refill buttons place their popup panels under "UI Root", so it has to exist.
		Given.Obj("UI Root");
		EnergyGamePlay panel = Given.Obj("EnergyPanel").AddComponent<EnergyGamePlay>();
		panel.energy_refill_timer_lbl = Given.Label("RefillTimer").gameObject;
		panel.energyPanel = panel.gameObject;
		RefilledAgo(450);
		Host.Play(0.1f);
		Assert.Matches("^02:(30|29)$", panel.energy_refill_timer_lbl.GetComponent<UILabel>().text);

		// With no gems only the not-enough-gems panel appears. With 10 gems the confirmation
		// appears instead, and the menu test below shows a price of 10.
		panel.EnergyRefillBtnClicked();
		Assert.Equal("UI Root", GameObject.Find("NotEnoughJemsPanel(Clone)").transform.parent.gameObject.name);
		Assert.Null(GameObject.Find("ConfirmationPanel_GamePlay(Clone)"));
		PlayerPrefs.SetInt("TotalJems", 10);
		panel.EnergyRefillBtnClicked();
		Assert.Equal("UI Root", GameObject.Find("ConfirmationPanel_GamePlay(Clone)").transform.parent.gameObject.name);
		panel.BackBtnClicked();
		Assert.False(panel.gameObject.activeSelf);

		// Reactivating the panel with 700 s elapsed grants one interval on the next frame: 3
		// becomes 4.
		EnergyHandler.SetEnergy(3);
		RefilledAgo(700);
		panel.gameObject.SetActive(true);
		Host.Frame(0.05f);
		Assert.Equal(4, EnergyHandler.GetEnergy());
	}

	[Fact]
	public void MenuRefillShowsTheConfirmationOrTheNotEnoughGemsPanelAndBackDestroysIt () {
		LionLevel.Open(1, 1);
		GameObject panels = Given.Obj("RunTimePanelsShow");
		ConfirmationController confirmation = panels.AddComponent<ConfirmationController>();
		// Both popups start inactive, so a click can be told apart by which one becomes active.
		confirmation.confirmationPanel = Given.Obj("Confirmation", active: false);
		confirmation.priceLabel = Given.Label("Price");
		confirmation.icon = Given.Obj("Icon").AddComponent<UISprite>();
		NotEnoughJems notEnough = panels.AddComponent<NotEnoughJems>();
		notEnough.jemsPanel = Given.Obj("NotEnoughJems", active: false);
		Given.Obj("TopBar").AddComponent<TopBar>();
		EnergyRefill refill = Given.Obj("EnergyRefill").AddComponent<EnergyRefill>();
		refill.energy_refill_timer = Given.Label("RefillTimer").gameObject;
		// The menu label copies this static countdown string rather than working out its own.
		EnergyHandler.EnergyRefillPanelTimer = "04:10";
		Host.Frame(0.05f);
		Assert.Equal("04:10", refill.energy_refill_timer.GetComponent<UILabel>().text);

		refill.EnergyRefillBtnClicked();
		Assert.True(notEnough.jemsPanel.activeSelf);
		Assert.False(confirmation.confirmationPanel.activeSelf);
		PlayerPrefs.SetInt("TotalJems", 10);
		refill.EnergyRefillBtnClicked();
		Assert.True(confirmation.confirmationPanel.activeSelf);
		Assert.Equal("10", confirmation.priceLabel.text);
		Assert.Equal("jem_icon", confirmation.icon.spriteName);

		// Back destroys the EnergyRefill object. The destroy takes effect at the end of the next
		// frame, so Find sees it gone only afterwards.
		refill.BackBtnClicked();
		Host.Frame(0.05f);
		Assert.Null(GameObject.Find("EnergyRefill"));
	}
}

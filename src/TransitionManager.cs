/*
 * Sequences scene transitions through fade, ad and goal-image events, using static flags to record
 * which transition is in progress. Game to map runs: fade out, interstitial ad,
 * GoalImage.MoveToStage, OnEndMove, then music fade-in and Back.BackToMap on the next Update. Map
 * to game runs: fade out, GoalImage.MoveToGoal, OnEndMove, then ChangeStage. Back to map and retry
 * set flags that Update then acts on. The static methods use the references assigned in Start, so
 * they need Start to have run first.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

public class TransitionManager : MonoBehaviour
{
    static InterAdManager interAd;
    static GoalImage goalImage;
    static WhiteFade fade;

	static bool bGameToMap;
	static bool bMapToGame;
	static bool bBackToMap;
	static bool bRetry;
    static int nextStage;

    bool bBackInUpdate;

    void Start()
    {
		bGameToMap = false;
		bMapToGame = false;
		bBackToMap = false;
        bBackInUpdate = false;
		bRetry = false;
        interAd = GetComponent<InterAdManager>();
        goalImage = GetComponentInChildren<GoalImage>();
        fade = GetComponentInChildren<WhiteFade>();

        // A single fade-out event serves every transition, and the flags decide which step
        // follows.
        fade.AfterFadeOutEvent += new Action(delegate {
            if(bGameToMap) { interAd.ShowInterAd(); }
            else if(bMapToGame) { GoalImage.MoveToGoal(); }
            else if(bBackToMap) { bBackInUpdate = true; bBackToMap = false; }
        });
		fade.AfterFastFadeOutEvent += new Action(delegate {
			bRetry = true;
		});
        interAd.OnEndInterAd += new Action(delegate {
            GoalImage.MoveToStage();
        });
        goalImage.OnEndMove += new Action(delegate {
            // OnEndMove clears both direction flags after acting, so one move finishes one
            // transition.
            if(bGameToMap) { bBackInUpdate = true; BGM.BGMFadeIn(); }
            else if(bMapToGame) { GameManager.ChangeStage(nextStage); }
			bGameToMap = false;
			bMapToGame = false;
        });
        fade.AfterFadeInEvent += new Action(delegate {
            GoalImage.ImageInvisualize();
        });
    }

	public static void GameToMap() {
        ShareManager.bAfterClear = true;
		bGameToMap = true;
		WhiteFade.FadeOut();
	}

    public static void MapToGame(int next) {
        ShareManager.bAfterClear = false;
        bMapToGame = true;
        goalImage.MoveToGoalInitialize();
		nextStage = next;
		// Clears a leftover game-to-map flag so the fade-out handler takes the map-to-game branch.
		bGameToMap = false;
		WhiteFade.FadeOut();
	}

	public static void BackToMap() {
        ShareManager.bAfterClear = false;
		bBackToMap = true;
		WhiteFade.FadeOut();
	}

	public static void RetryTransition() {
		WhiteFade.FastFadeOut();
	}

    void Update()
    {
		// Scene swaps and retries run here in Update, not inside the event callbacks.
		if(bBackInUpdate) {
			Back.BackToMap();
			bBackInUpdate = false;
		}
		if(bRetry) {
			Retry.RetryImpl();
			bRetry = false;
		}
    }
}

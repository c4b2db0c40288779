/*
 * Single shared holder of sound references: one-shot SAEffect fields and looping SALoop fields,
 * grouped by the action they accompany.
 */
using UnityEngine;

/// <summary>
/// Holds references to sound (sa) loops and effects (SaEffects)
/// </summary>
public class AudioHub : SingleBehaviour<AudioHub>
{
    /// <summary>
    /// Tree growth and planting sounds, with a day variant of the grow loop beside the default.
    /// </summary>
    public SAEffect TreeMaxGrows, TreePlanted;
    public SALoop TreeGrowLoop, TreeGrowLoopDay;

    public SAEffect PlantTreeInWater, Ruzzle;
    public SALoop DigLoop, RaiseLoop, WaterLoop;

    public SAEffect CutTree;
    public SALoop CutSwish;

    /// <summary>
    /// Tool selection, zoom, globe rotation and camera sounds.
    /// </summary>
    public SAEffect ZoomIn, ZoomBack, SelectMagnifier, PutBackMagnifier, GrabMagnifier, SelectMountain, SelectDig, SelectTreeTool, SelectTreeType, SelectAxe, SelectCamera, TakePhoto;
    public SALoop GlobeRotation;

    public SAEffect LeaveHomeScreenSwosh, GotoHomeScreenSwosh, PressPlayButton, PressHomeButton;

    // Logo bird
    public SAEffect LogoBirdPick, LogoBirdFlyOff, LogoBirdFlyIn;
    
    /// <summary>
    /// Food sounds covering growing, throwing, landing, pickup and eating.
    /// </summary>
    public SAEffect FoodGrowUp, FoodThrow, FoodDragOut, FoodLanded, FoodPickup;
    public SAEffect FoodPulledOutOfGround, FoodPulledOutOfWater;
    public SALoop FoodEatLoop, FoodEatLoveLoop;
    public SAEffect FoodEatDislikeEffect, DropFishInWater;
    public SAEffect NoFoodLeft;

    public SAEffect AnimalSuprised, NewAnimalAppeardBoom, NewAnimalAppeardSwish;
    public SAEffect AnimalSplash, AnimalSwim;

    public SAEffect FootStepLight, FootStepHeavy, FootStepSnow;

    public SAEffect AnimalSleeping, AnimalGrow, AnimalFullGrow;

    public AudioHub()
    {

    }
}

/*
 * Persistent singleton that shows tutorial hints for levels 1, 2, 3 and 9 when ActionEvent is
 * called with a level, an event and an on/off flag. Level 1 plays a hand animation on the Spine
 * skeleton through a coroutine, levels 2 and 9 show or hide hint buttons, and level 3 loops wiggle
 * tweens on the direction and pose buttons. After a handled level 3 or 9 event, TimeScale
 * recomputes the game speed from whether any level 9 button is visible.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    public enum TutorialEvent
    {
        HoldAndRun,
        SliderRun,
        Direction,
        Jump,
        Pose,
        HandOff,
        Gun
    }

#pragma warning disable CS0649
    /// <summary>
    /// Set by the first instance to wake; later copies destroy themselves.
    /// </summary>
    public static TutorialController instance;

    [SerializeField] private GameObject canvas;
    [SerializeField] private Text text;
    [SerializeField] private Transform hand;
    [SerializeField] private Transform buttonRun;

    [SerializeField] private Transform sliderRun;
    [SerializeField] private Transform directionButton;
    [SerializeField] private Transform arrowObject;
    [SerializeField] private Transform arrowTarget;

    [SerializeField] private Transform buttonJump;
    [SerializeField] private Transform buttonPose;
    [SerializeField] private Transform buttonPose2;
    [SerializeField] private Transform buttonHand;
    [SerializeField] private Transform buttonGun;
    public SkeletonGraphic skeletonGraphic;
    public AnimationReferenceAsset hold;
    public AnimationReferenceAsset tap;

    /// <summary>
    /// 0 while idle and 1 while Animation runs, so overlapping calls are dropped rather than
    /// queued.
    /// </summary>
    private int state;


    private int targetState;
#pragma warning restore CS0649

    private void Awake()
    {
        // Destroying duplicates keeps the single instance alive across scene loads.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Takes TimeScale out of GameManager's onTimeScale list when this object goes away.
    /// </summary>
    void OnDestroy()
    {
        GameManager.instance.onTimeScale.Remove(TimeScale);
    }

    void OnDisable()
    {
        if (!GameControllerBase.instance)
            return;
    }

    /// <summary>
    /// Levels other than 1, 2, 3 and 9 are ignored, and each level handler ignores events it does
    /// not list.
    /// </summary>
    public void ActionEvent(int level, TutorialEvent tutorialEvent, bool onOrOff)
    {
        switch (level)
        {
            case 1:
                Level1(tutorialEvent, onOrOff);
                break;
            case 2:
                Level2(tutorialEvent, onOrOff);
                break;
            case 3:
                Level3(tutorialEvent, onOrOff);
                break;
            case 9:
                Level9(tutorialEvent, onOrOff);
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// With inOrOut true, moves the hand to the run button, sets the Animator's State to 2 and
    /// waits for the skeleton's track 0 to play land and reach its end in whole seconds; only then
    /// shows the hand and loops the given animation. With false it hides the hand and loops the
    /// animation at once.
    /// </summary>
    IEnumerator Animation(AnimationReferenceAsset animationReferenceAsset, bool inOrOut)
    {
        if (state != 0) yield break;
        state = 1;
        if (inOrOut)
        {
            hand.position = buttonRun.position;
            Animator animator = skeletonGraphic.GetComponent<Animator>();
            animator.enabled = true;
            animator.SetInteger("State", 2);
            yield return new WaitUntil(() => skeletonGraphic.AnimationState.GetCurrent(0).Animation.Name == "land");
            // Compares truncated seconds: for a 1.4 second land clip, (int)1.4 is 1, so the wait
            // ends once track time reaches 1.0; a clip under one second passes at once.
            yield return new WaitUntil(() => ((int) skeletonGraphic.AnimationState.GetCurrent(0).Animation.Duration ==
                                              (int) skeletonGraphic.AnimationState.GetCurrent(0).TrackTime));
            hand.gameObject.SetActive(inOrOut);
            skeletonGraphic.AnimationState.SetAnimation(0, animationReferenceAsset, true);
        }
        else
        {
            hand.gameObject.SetActive(inOrOut);
            skeletonGraphic.AnimationState.SetAnimation(0, animationReferenceAsset, true);
        }

        state = 0;
    }

    private void Level1(TutorialEvent tutorialEvent, bool onOrOff)
    {
        switch (tutorialEvent)
        {
            case TutorialEvent.HoldAndRun:
                StartCoroutine(Animation(tap, onOrOff));
                break;
            case TutorialEvent.SliderRun:
                StartCoroutine(Animation(hold, onOrOff));
                break;
            default:
                return;
        }
    }

    private void Level2(TutorialEvent tutorialEvent, bool onOrOff)
    {
        switch (tutorialEvent)
        {
            case TutorialEvent.SliderRun:
                sliderRun.gameObject.SetActive(onOrOff);
                break;
            case TutorialEvent.Direction:
                directionButton.gameObject.SetActive(onOrOff);
                break;
            default:
                return;
        }
    }

    void Level3(TutorialEvent tutorialEvent, bool onOrOff)
    {
        // Requires arrowObject to have at least one child for every event, since this runs before
        // the switch.
        GameObject effect = arrowObject.gameObject.transform.GetChild(0).gameObject;

        switch (tutorialEvent)
        {
            case TutorialEvent.Direction:
            {
                if (onOrOff)
                {
                    effect.SetActive(true);
                    // SetLoops(-1) repeats the wiggle and pulse until the tween is killed (by its
                    // target, arrowObject); turning it on again restarts it.
                    DOTween.Kill(arrowObject);
                    // Each loop turns the direction button to 30, -30 and 0 degrees at 0.2 seconds
                    // each, then grows the effect to 2.2 scale over 0.25 seconds, 0.85 seconds in
                    // all.
                    DOTween.Sequence()
                        .Append(directionButton.DORotate(new Vector3(0, 0, 30), 0.2f, RotateMode.Fast))
                        .Append(directionButton.DORotate(new Vector3(0, 0, -30), 0.2f, RotateMode.Fast))
                        .Append(directionButton.DORotate(new Vector3(0, 0, 0), 0.2f, RotateMode.Fast))
                        .Append(effect.transform.DOScale(new Vector3(2.2f, 2.2f, 2.2f), 0.25f))
                        .OnComplete(() => { effect.SetActive(false); })
                        .SetLoops(-1)
                        .SetTarget(arrowObject);
                }
                else
                {
                    // Turning off stops the effect's scale tween, hides the arrow and stops the
                    // wiggle loop, which targets arrowObject rather than directionButton.
                    DOTween.Kill(effect.transform);

                    arrowObject.gameObject.SetActive(onOrOff);
                    DOTween.Kill(arrowObject);
                }
            }
                break;
            case TutorialEvent.Jump:
                buttonJump.gameObject.SetActive(onOrOff);
                break;
            case TutorialEvent.Pose:
            {
                if (onOrOff)
                {
                    // Same 0.6-second wiggle as the direction hint, without the effect; killing by
                    // buttonPose first keeps a single loop running.
                    DOTween.Kill(buttonPose);
                    DOTween.Sequence()
                        .Append(buttonPose.DORotate(new Vector3(0, 0, 30), 0.2f, RotateMode.Fast))
                        .Append(buttonPose.DORotate(new Vector3(0, 0, -30), 0.2f, RotateMode.Fast))
                        .Append(buttonPose.DORotate(new Vector3(0, 0, 0), 0.2f, RotateMode.Fast))
                        .SetLoops(-1)
                        .SetTarget(buttonPose);
                }
                else
                {
                    DOTween.Kill(buttonPose.transform);
                }
            }
                break;
            default:
                return;
        }

        // Only reached for Direction, Jump and Pose; other events return before the time scale is
        // recomputed.
        TimeScale();
    }

    void Level9(TutorialEvent tutorialEvent, bool onOrOff)
    {
        switch (tutorialEvent)
        {
            case TutorialEvent.Pose:
                buttonPose2.gameObject.SetActive(onOrOff);
                break;
            case TutorialEvent.HandOff:
                buttonHand.gameObject.SetActive(onOrOff);
                break;
            case TutorialEvent.Gun:
                buttonGun.gameObject.SetActive(onOrOff);
                break;
            default:
                return;
        }

        // For example, turning Gun on slows time to 0.01; turning it off again keeps 0.01 while
        // buttonPose2 or buttonHand is still active.
        TimeScale();
    }


    /// <summary>
    /// Any of Level 9's three buttons active in the hierarchy sets time to 1%. If none is active, normal
    /// speed returns. A button under a hidden parent counts as inactive.
    /// </summary>
    void TimeScale()
    {
        bool isActivate = false;
        if (buttonPose2.gameObject.activeInHierarchy)
            isActivate = true;

        if (buttonHand.gameObject.activeInHierarchy)
            isActivate = true;

        if (buttonGun.gameObject.activeInHierarchy)
            isActivate = true;

        if (isActivate)
            GameManager.instance.timeScale = 0.01f;
        else
            GameManager.instance.timeScale = 1f;
    }
}

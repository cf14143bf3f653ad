using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;

public class TutorialButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private State state;
    private enum State
    {
        Direction,
        Pose
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (state)
        {
            case State.Direction:
            {
                Debug.Log("11");
                // The first argument chooses the level handler in TutorialController. Only levels
                // 1, 2, 3 and 9 are routed; any other level is ignored. Level 3 holds both the
                // direction and the pose hint.
                TutorialController.instance.ActionEvent(
                    3,
                    TutorialController.TutorialEvent.Direction,
                    true
                );
                break;
            }
            case State.Pose:
            {
                Debug.Log("22");
                TutorialController.instance.ActionEvent(
                    3,
                    TutorialController.TutorialEvent.Pose,
                    true
                );
                break;
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }
}

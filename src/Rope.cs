/*
 * Controls a chain of rigidbody rope pieces. Start records each piece's local transform so
 * LevelReset can restore it later, and ActivateRope spreads mass across the pieces along
 * massCurve. Start calls ActivateRope only when activated is set; otherwise another caller must
 * invoke it.
 */
using UnityEngine;

/// <summary>
/// This script is used for all ropes in the game.
/// It provides all needed methode from instantiating a rope to configure is and configure the rope mass properly.
/// </summary>
public class Rope : MonoBehaviour
{
    // Rigidbodies of the rope pieces.
    public Rigidbody[] ropePieces;

    // Use the rope at start ?
    public bool activated = false;
    // Use the rope when the level is reset ?
    public bool useLevelReset = false;

    // Min and max of rope pieces mass.
    public Vector2 minMaxPiecesMass;
    // Animation curve to evaluate piece mass depending on id piece.
    public AnimationCurve massCurve;

    // Transform and direction information of initial rope pieces (used to restart a level).
    public TransformInfo[] ropePiecesInfo;

    void Start()
    {
        // Any value assigned to ropePiecesInfo beforehand is replaced here. LevelReset therefore
        // depends on Start having run and on ropePieces keeping the same length.
        this.ropePiecesInfo = new TransformInfo[this.ropePieces.Length];
        for (int i = 0; i < this.ropePieces.Length; i++)
        {
            Transform t = this.ropePieces[i].transform;
            this.ropePiecesInfo[i] = new TransformInfo { localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale };
        }
        if (this.activated)
        {
            this.ActivateRope();
        }
    }

    // Reset rope (to restart a level).
    public void LevelReset()
    {
        // First reset rope piece transform information and then its ridigbody constraints (because otherwise error show up).
        for (int i = 0; i < this.ropePieces.Length; i++)
        {
            this.ropePieces[i].transform.localPosition = this.ropePiecesInfo[i].localPosition;
            this.ropePieces[i].transform.localRotation = this.ropePiecesInfo[i].localRotation;
            this.ropePieces[i].transform.localScale = this.ropePiecesInfo[i].localScale;
            this.ropePieces[i].velocity = Vector3.zero;
            this.ropePieces[i].angularVelocity = Vector3.zero;
        }
        for (int i = 0; i < this.ropePieces.Length; i++)
        {
            // After a reset every piece stays fully frozen until something else changes its
            // constraints.
            this.ropePieces[i].constraints = RigidbodyConstraints.FreezeAll;
        }
    }

    // Configure needed rope piece mass (to ensure that each piece has the same influence over the rope physic)
    // so that the whole rope is not too heavy.
    private void ConfigureRopeMass()
    {
        float mass = 0f;

        // Evaluate mass for each rope pieces.
        for (int i = 0; i < this.ropePieces.Length; i++)
        {
            // The curve input runs from 0 up to (n-1)/n and never reaches 1. With 4 pieces, min
            // 0.1, max 1 and a linear curve, t is 0, 0.25, 0.5 and 0.75, giving masses 0.1, 0.325,
            // 0.55 and 0.775. Lerp clamps curve values outside 0 to 1 to the range ends.
            mass = Mathf.Lerp(this.minMaxPiecesMass.x, this.minMaxPiecesMass.y, massCurve.Evaluate((float)i / (float)this.ropePieces.Length));
            this.ropePieces[i].mass = mass;
        }
    }

    // Initialize rope.
    // Evaluating mass and setting needed parameters are done here.
    public void ActivateRope()
    {
        // First configure rope mass.
        ConfigureRopeMass();
    }
}

/*
 * A contract for objects that can run a test of their canvas.
 */
using UnityEngine;

public interface ICanvasTester
{
    void TestCanvas();
}

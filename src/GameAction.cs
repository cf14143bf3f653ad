/*
 * Declares a delegate type for game callbacks that take no parameters and return nothing.
 */
using UnityEngine;


public delegate void GameAction();

/*
 * Lists what an equipped item targets: nothing, the animation model, the physics model, or a UI
 * image.
 */
using UnityEngine;

public enum EquipTargetType { none, animation_model, physics_model, ui_image }

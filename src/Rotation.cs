/*
 * Declares the two rotation directions, Clockwise and Anti_Clockwise.
 */
using UnityEngine;

public enum Rotation {Clockwise, Anti_Clockwise};

/*
 * Lists eleven HUD element kinds as named enum values.
 */
using UnityEngine;

[System.Serializable]
public enum hudButtons
{
	forward,
	backward,
	left,
	right,
	handbrake,
	handbrake_tilt,
	reset,
	camera,
	speedometer,
	exit,
	healthbar
}

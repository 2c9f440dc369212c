using System;

/// <summary>
/// Stages of GroundController's action loop that are set by name: the openers' intro, with the
/// intro camera orbiting, and the idle stage before a delivery.
/// </summary>
public static class ACTIONS
{
	public const int kStageToBall = -1;
	public const int kStageOnly = -2;
}

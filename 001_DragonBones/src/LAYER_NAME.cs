/// <summary>
/// Holds layer names as string constants and has no instance state. Since they are const, their
/// values are copied into compiled callers, so editing one needs those callers rebuilt. Names and
/// values differ at times, e.g. GUI is "NGUI".
/// </summary>
public struct LAYER_NAME
{
	public const string DEFAULT = "Default";

	public const string ACTOR = "Actor";

	public const string MAIN_ROLE = "MainRole";

	public const string EFFECT = "Effect";

	public const string OPTIONAL_EFFECT = "OptionalEffect";

	public const string SCENE_WALKABLE = "SceneWalkable";

	public const string SCENE_NOTWALKABLE = "SceneNotWalkable";

	public const string GUI = "NGUI";

	public const string AVATAR = "Avatar";

	public const string OBSTRUCT = "Obstruct";

	public const string IMPACT = "Impact";

	public const string VOLUME_SHAFT = "VolumeShaft";

	public const string FOOT_STEP_SOUND = "FootStepSound";

	public const string HUD = "HUD";

	public const string BATTLE_SCENE = "BattleScenLayer";
}

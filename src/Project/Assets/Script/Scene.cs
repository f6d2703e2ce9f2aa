/*
 * Collects the game's scene names as string constants, so each scene is referenced through one
 * shared spelling instead of repeated literals.
 */
using UnityEngine;

public static class SCENE
{
    public const string INTRO               = "intro";
    public const string TITTLE              = "Title_RE";
    public const string CREDIT              = "Credit";
    public const string LOBBY               = "Lobby_Renewal";
    public const string LOADING_STAGE       = "Loading";
    public const string IN_GAME_UI          = "gameScene_renewal";
	public const string CI					= "CI_LOGO";
	public const string TUTORIAL			= "tutorial";
}

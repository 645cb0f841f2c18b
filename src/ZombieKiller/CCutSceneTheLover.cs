/*
 * Queues the second cutscene's thirteen timed lines and end markers after base Awake has set up
 * the characters, then starts the conversation at once. Every time is a fixed offset from a shared
 * base value.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CCutSceneTheLover : CCutSceneTalkManager
	{
		#region Attributes
		#endregion

		#region Functions
		protected override void Awake()
		{
			base.Awake();

			// Base offset in seconds: the first line fires at 7 + 1 = 8 s and the final end marker
			// at 7 + 48 = 55 s after the conversation starts.
			float t = 7f;

			AddTalk(t + 1f,		ECutSceneCharacters.Sergej,	"Cutscene2.SergejTalk1",	EGamePlayerSounds.TutSergejNeutral,		ECutSceneControl.None);
			AddTalk(t + 4.5f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk1",		EGamePlayerSounds.TutBorisAngry,		ECutSceneControl.None);
			
			AddTalk(t + 8.5f,	ECutSceneCharacters.Sergej,	"Cutscene2.SergejTalk2",	EGamePlayerSounds.TutSergejQuestion,	ECutSceneControl.None);
			AddTalk(t + 13f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk2",		EGamePlayerSounds.TutBorisSurprised,	ECutSceneControl.None);
			// This end marker at 24.5 s hides both panels for half a second until Sergej's line at
			// 25 s reopens the left panel.
			AddTalk(t + 17.5f,	ECutSceneCharacters.Boris,	string.Empty,				EGamePlayerSounds.None,					ECutSceneControl.EndDialog);
			
			AddTalk(t + 18f,	ECutSceneCharacters.Sergej,	"Cutscene2.SergejTalk3",	EGamePlayerSounds.TutSergejShort,		ECutSceneControl.None);
			AddTalk(t + 22.5f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk3",		EGamePlayerSounds.TutBorisScaredShort,	ECutSceneControl.None);
			
			AddTalk(t + 25.5f,	ECutSceneCharacters.Sergej,	"Cutscene2.SergejTalk4",	EGamePlayerSounds.TutSergejHappy,		ECutSceneControl.None);
			AddTalk(t + 30.5f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk4",		EGamePlayerSounds.TutBorisSurprised,	ECutSceneControl.None);
			
			AddTalk(t + 34.5f,	ECutSceneCharacters.Sergej,	"Cutscene2.SergejTalk5",	EGamePlayerSounds.TutSergejQuestion,	ECutSceneControl.None);
			AddTalk(t + 40f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk5",		EGamePlayerSounds.TutBorisScaredShort,	ECutSceneControl.None);
			// Consecutive Boris lines share the right panel: it is hidden and then shown again in
			// the same frame with the new text.
			AddTalk(t + 44.5f,	ECutSceneCharacters.Boris,	"Cutscene2.BorisTalk6",		EGamePlayerSounds.TutBorisAngry,		ECutSceneControl.None);
			AddTalk(t + 48f,	ECutSceneCharacters.Boris,	string.Empty,				EGamePlayerSounds.None,					ECutSceneControl.EndDialog);
			
			// The conversation starts from Awake, so the clock begins with the first Update.
			StartConversation();
		}
		#endregion

	}
}

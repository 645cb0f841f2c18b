/*
 * Queues the tutorial cutscene's lines in two blocks, each closed by an end marker, after base
 * Awake has registered both characters. It then starts the conversation immediately. All times are
 * offsets from a shared base value.
 */
using UnityEngine;

namespace ZombieKiller
{
	public class CCutSceneTutorial : CCutSceneTalkManager
	{
		#region Attributes
		#endregion

		#region Functions
		protected override void Awake()
		{
			base.Awake();

			// Base offset in seconds: the first line fires at 44 + 1 = 45 s and the last end
			// marker at 44 + 44.8 = 88.8 s.
			float t = 44f;

			AddTalk(t + 1f,		ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk1",	EGamePlayerSounds.TutSergejQuestion,	ECutSceneControl.None);
			AddTalk(t + 4.3f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk1",		EGamePlayerSounds.TutBorisSurprised,	ECutSceneControl.None);
			// The integer 7 is converted to float, so the line fires at 51 s.
			AddTalk(t + 7,		ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk2",	EGamePlayerSounds.TutSergejShort,		ECutSceneControl.None);
			AddTalk(t + 9.9f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk3",	EGamePlayerSounds.TutSergejHappy,		ECutSceneControl.None);
			// Both panels stay hidden from 55.7 s until the line at 62 s starts the second block.
			AddTalk(t + 11.7f,	ECutSceneCharacters.Boris,	string.Empty,				EGamePlayerSounds.None,					ECutSceneControl.EndDialog);

			AddTalk(t + 18f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk4",	EGamePlayerSounds.TutSergejNeutral,		ECutSceneControl.None);
			AddTalk(t + 22.3f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk2",		EGamePlayerSounds.TutBorisScared,		ECutSceneControl.None);
			AddTalk(t + 25.7f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk5",	EGamePlayerSounds.TutSergejQuestion,	ECutSceneControl.None);
			AddTalk(t + 27f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk3",		EGamePlayerSounds.TutBorisAngry,		ECutSceneControl.None);
			AddTalk(t + 30.3f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk6",	EGamePlayerSounds.TutSergejHappy,		ECutSceneControl.None);
			AddTalk(t + 33.4f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk4",		EGamePlayerSounds.TutBorisScared,		ECutSceneControl.None);
			AddTalk(t + 36f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk5",		EGamePlayerSounds.TutBorisScaredShort,	ECutSceneControl.None);
			AddTalk(t + 38.4f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk7",	EGamePlayerSounds.TutSergejNeutral,		ECutSceneControl.None);
			// No sound is given, so this line appears silently.
			AddTalk(t + 41f,	ECutSceneCharacters.Boris,	"Cutscene1.BorisTalk6",		EGamePlayerSounds.None,					ECutSceneControl.None);
			// Sergej's line follows Boris's one second later, at 86 s, and hides the right panel.
			AddTalk(t + 42f,	ECutSceneCharacters.Sergej,	"Cutscene1.SergejTalk8",	EGamePlayerSounds.TutSergejHappy,		ECutSceneControl.None);
			AddTalk(t + 44.8f,	ECutSceneCharacters.Boris,	string.Empty,				EGamePlayerSounds.None,					ECutSceneControl.EndDialog);

			// Timing starts with the first Update after this call.
			StartConversation();
		}
		#endregion

	}
}

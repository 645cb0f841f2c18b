/*
 * Plays a scripted, timed conversation between two characters on two talk panels. A subclass's
 * Awake calls base Awake, which hides both panels and registers each character with its avatar and
 * panel, then queues lines with AddTalk and calls StartConversation. From then on, Update adds
 * frame time to a counter and fires the line at the current index once the counter reaches its
 * start time. Firing a line hides the previously used panel, shows the line on the speaker's panel
 * and advances the index.
 */
using SolvoTix;
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CCutSceneTalkManager : CExtendedMonoBehaviour
	{
		#region Attributes

		[SerializeField]
		private CCutSceneTalkPanel			talkPanelLeft;
		[SerializeField]
		private CCutSceneTalkPanel			talkPanelRight;
		[SerializeField]
		private Sprite						avatarBoris;
		[SerializeField]
		private Sprite						avatarSergej;

		/// <summary>
		/// Maps each character to its avatar and panel: Boris uses the right panel and Sergej the
		/// left.
		/// </summary>
		private Dictionary<ECutSceneCharacters, CCutSceneCharacter>	charactersDB			= new Dictionary<ECutSceneCharacters, CCutSceneCharacter>();
		private List<CCutSceneConversation>							conversation			= new List<CCutSceneConversation>();

		/// <summary>
		/// Seconds counted only while the conversation runs, so every start time is measured from
		/// the first Update after StartConversation.
		/// </summary>
		private float 												timeCounter				= 0f;
		private int 												conversationIterator	= 0;

		private bool 												firstTalk				= true;
		private CCutSceneConversation								lastDialog				= null;
		private CCutSceneTalkPanel									lastTalkPanel			= null;
		
		private bool 												startConversation		= false;
		#endregion


		#region Functions

		protected virtual void Awake()
		{
			talkPanelLeft.gameObject.SetActive(false);
			talkPanelRight.gameObject.SetActive(false);

			AddCharacter(ECutSceneCharacters.Boris,		avatarBoris, 	talkPanelRight);
			AddCharacter(ECutSceneCharacters.Sergej,	avatarSergej,	talkPanelLeft);
		}

		private void Update()
		{
			// Only the entry at the index is checked, so lines must be queued in ascending start
			// time and at most one fires per frame; after the last entry Update does nothing.
			if (this.startConversation && this.conversationIterator < this.conversation.Count)
			{
				this.timeCounter += Time.deltaTime;
				CCutSceneConversation actualConver = this.conversation[this.conversationIterator];
				if (this.timeCounter >= actualConver.timeStart)
				{
					// A character never passed to AddCharacter makes this dictionary lookup throw.
					CCutSceneTalkPanel talkPanel = this.charactersDB[actualConver.character].talkPanel;

					// There is no previous panel before the first line fires.
					if (this.lastTalkPanel != null)
					{
						this.lastTalkPanel.DisableDialog();
					}

					// An EndDialog entry is still shown here first; with an empty key the panel
					// appears blank and is then hidden in the same frame.
					talkPanel.ShowDialog(actualConver.talk, this.charactersDB[actualConver.character], actualConver.sound);

					this.lastTalkPanel = talkPanel;

					if (actualConver.control == ECutSceneControl.EndDialog)
					{
						this.talkPanelRight.DisableDialog();
						this.talkPanelLeft.DisableDialog();
					}

					this.conversationIterator++;
				}
			}
		}

		public void StartConversation()
		{
			this.startConversation = true;
		}

		protected void AddCharacter(ECutSceneCharacters pCharacter, Sprite pAvatarSprite, CCutSceneTalkPanel pTalkPanel)
		{
			// Dictionary.Add throws on a duplicate key, so each character can be registered only
			// once.
			this.charactersDB.Add(pCharacter, new CCutSceneCharacter(pAvatarSprite, pTalkPanel));
		}

		protected void AddTalk(float pTimeStart, ECutSceneCharacters pCharacter, string pTalk, EGamePlayerSounds pSound, ECutSceneControl pControl = ECutSceneControl.None)
		{
			this.conversation.Add(new CCutSceneConversation(pTimeStart, pCharacter, pTalk, pSound, pControl));
		}

		#endregion

	}

	/// <summary>
	/// Pairs a character's avatar sprite with the panel its lines appear on.
	/// </summary>
	public class CCutSceneCharacter
	{
		#region Attributes
		public Sprite sprite;
		public CCutSceneTalkPanel talkPanel;

		#endregion

		#region Functions
		public CCutSceneCharacter(Sprite pSprite, CCutSceneTalkPanel pTalkPanel)
		{
			this.sprite = pSprite;
			this.talkPanel = pTalkPanel;
		}
		#endregion
	}

	/// <summary>
	/// One queued line: when it fires, who says it, its translation key, sound and control flag.
	/// </summary>
	public class CCutSceneConversation
	{
		#region Attributes

		public float timeStart;
		public ECutSceneCharacters character;
		public string talk;
		public ECutSceneControl control;
		public EGamePlayerSounds sound;

		#endregion

		#region Functions

		public CCutSceneConversation(float pTimeStart, ECutSceneCharacters pCharacter, string pTalk, EGamePlayerSounds pSound, ECutSceneControl pControl = ECutSceneControl.None)
		{
			this.timeStart = pTimeStart;
			this.character = pCharacter;
			this.talk = pTalk;
			this.control = pControl;
			this.sound = pSound;
		}

		#endregion
	}
}

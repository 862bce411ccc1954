/*
 * Shows keywords as DevExpress tokens and turns clicks on them into a filter list.
 * InitializeControl must run first, because it creates the keyword lists and snapshots the shared
 * keyword cache. UpdateKeywordsBasedOnItems fills the available keywords from linked-keyword
 * records for the given items, then SetupEditor rebuilds the tokens: selected keywords come first
 * and are checked, then as many available ones as fit the width, then a "..." token that opens the
 * popup. Clicking a token, or picking one in the popup, toggles it in SelectedKeywords.
 * UpdateSelectedKeyword then works out the linked keywords allowed by the whole selection and
 * raises KeywordSelectionChanged with them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraEditors;
using ValviVik.ATR.Data;
using Csla.WORMapper;

namespace ValviVik.ATR.Controls
{
	public class KeywordTokenEditor : TokenEdit
	{
		public delegate void KeyWordFilterChangedHandler(List<string> ItemNumbersToFilter);

		public event KeyWordFilterChangedHandler KeywordSelectionChanged;

		private List<string> SelectedKeywords { get; set; }

		private List<string> AvailableKeywords { get; set; }

		private List<Keyword> KeywordList { get; set; }

		public bool RefreshedSinceLastKeywordPress { get; set; }

		public KeywordTokenEditor()
		{

		}

		public void InitializeControl()
		{
			SelectedKeywords = new List<string>();
			AvailableKeywords = new List<string>();

			// If LoadCache throws, the error is swallowed but the new cache object stays assigned,
			// so later calls do not try to load it again.
			if (Keyword.GlobalCache == null)
			{
				Keyword.GlobalCache = new KeywordCache();
				try
				{
					Keyword.GlobalCache.LoadCache();
				}
				catch
				{
					// Ignored here
				}
			}

			// This is a one-time snapshot, so keywords added to the cache later are not seen until
			// InitializeControl runs again.
			KeywordList = Keyword.GlobalCache.GetList().ToList();

			this.Properties.ReadOnly = false;

			this.Properties.ShowTokenGlyph = false;
			this.Properties.TokenClick += Properties_TokenClick;
			this.Properties.CheckMode = TokenEditCheckMode.Multiple;
			this.Properties.ClearCheckStatesOnLostFocus = DevExpress.Utils.DefaultBoolean.False;
			this.Properties.DeleteTokenOnGlyphClick = DevExpress.Utils.DefaultBoolean.False;
			this.Properties.PopupPanelOptions.ShowPopupPanel = false;
			this.Properties.ShowDropDown = false;
			this.Properties.CustomDrawTokenBackground += Properties_CustomDrawTokenBackground;
		}

		private void Properties_CustomDrawTokenBackground(object sender, TokenEditCustomDrawTokenBackgroundEventArgs e)
		{
			// Inflating by -1 shrinks the rectangle by one pixel on each side, so the outline is
			// drawn inside the token bounds.
			Rectangle r = Rectangle.Inflate(e.Bounds, -1, -1);
			e.Graphics.DrawRectangle(System.Drawing.Pens.DarkSlateGray , r);
		}

		private void SetupEditor()
		{
			RefreshedSinceLastKeywordPress = true;
			// Tokens and EditValue are cleared first so that repeated rebuilds do not add
			// duplicate tokens.
			this.Properties.Tokens.Clear();
			this.EditValue = null;

			// No keyword selected
			if (this.SelectedKeywords.Count == 0)
			{
				this.Properties.Tokens.AddRange(AvailableKeywords.ConvertAll(x => new TokenEditToken(x)));

			}
			// One or more keywords selected, most of the time, there will be only one
			else
			{
				// Add the selected and available keywords to the tokens
				this.Properties.Tokens.AddRange(SelectedKeywords.ConvertAll(x => new TokenEditToken(x)));

				foreach (string s in SelectedKeywords)
				{
					// EditValue is built up as a comma-separated string. On the first pass
					// EditValue is null, so the result is just "s,".
					EditValue = EditValue?.ToString() + $"{s},";
					CheckItem(s);
				}

				this.Properties.Tokens.AddRange(AvailableKeywords.ConvertAll(x => new TokenEditToken(x)));
			}

			// calculate how much space the selected items take up
			int selected = 0;
			foreach (string s in SelectedKeywords)
			{
				selected += s.Length;
			}

			// The highest possible character length for the keywords being displayed
			int actualWidth = (Width / 12) - selected;

			int totalKeywordCount = AvailableKeywords.Count;
			for (int i = 0; i < AvailableKeywords.Count; i++)
			{
				if (AvailableKeywords[i].Length >= actualWidth)
				{
					// The loop stops at the first keyword that does not fit, even if shorter ones
					// follow it.
					break;
				}
				EditValue = EditValue?.ToString() + $"{AvailableKeywords[i]},";
				actualWidth -= AvailableKeywords[i].Length;
				totalKeywordCount--;
			}

			// Add a tag that opens the keyword popup
			if (totalKeywordCount > 0)
			{
				this.Properties.Tokens.Add(new TokenEditToken("..."));
				EditValue = EditValue?.ToString() + "...";
			}
		}

		private void Properties_TokenClick(object sender, TokenEditTokenClickEventArgs e)
		{
			// open the keyword popup
			if ((string)e.Value == "...")
			{
				ShowPopup();
				return;
			}

			// Add or remove a keyword depending if it's already selected
			UpdateSelectedKeyword(e.Value.ToString());
		}

		protected override bool UpdateEditValueOnClosePopup()
		{
			// When the base call returns true, the last comma-separated entry of EditValue is
			// taken as the popup pick and toggled.
			bool result = base.UpdateEditValueOnClosePopup();

			if (result)
			{
				// Handle the fact that the editor is cleared upon selecting an item in the popup.
				string key = this.EditValue.ToString().Split(',').Last().Trim();
				UpdateSelectedKeyword(key);
			}

			return result;
		}

		private void UpdateSelectedKeyword(string keyword)
		{
			if (SelectedKeywords.Contains(keyword))
			{
				SelectedKeywords.Remove(keyword);
			}
			else
			{
				SelectedKeywords.Add(keyword);
			}

			// Collects the linked keyword names of every selected keyword, keeping first-seen
			// order and skipping duplicates.
			List<string> AllowedKeywords = new List<string>();

			// Not moved to the lambda because we want to build up the list of allowed keywords over time
			foreach (string selected in SelectedKeywords)
			{
				// A keyword missing from KeywordList gives null here and adds no linked keywords.
				Keyword k = KeywordList.FirstOrDefault(x => x.KeywordValue == selected);
				if (k == null)
				{
					continue;
				}

				foreach (LinkedKeyword linkedKeyword in k.LinkedKeywords)
				{
					if (!AllowedKeywords.Contains(linkedKeyword.KeyName))
					{
						AllowedKeywords.Add(linkedKeyword.KeyName);
					}
				}
			}

			List<string> active = new List<string>();

			foreach (string keyword2 in AllowedKeywords)
			{
				// A candidate is kept only if every selected keyword of type Item has a
				// LinkedKeyword record for it. Each check is a separate query, and selected
				// keywords of other types impose no limit.
				bool anded = true;
				foreach (string kw in SelectedKeywords)
				{
					Keyword itemKw = KeywordList.FirstOrDefault(x => x.KeywordValue == kw && x.ObjectType == ObjectTypes.Item);
					if (itemKw != null)
					{
						if (LinkedKeyword.GetFirst("KeywordNo={0} AND KeyName={1}", string.Empty, new object[] { itemKw.KeywordNo, keyword2 }) == null)
						{
							anded = false;
							break;
						}
					}
				}
				if (anded)
				{
					active.Add(keyword2);
				}
			}
			
			// Listeners receive the filtered linked names, not the selected keywords themselves.
			FireKeywordChanged(active);
		}

		public void UpdateKeywordsBasedOnItems(List<string> Items)
		{
			AvailableKeywords.Clear();

			// Pair down the keywords from the selected
			List<LinkedKeyword> keys = LinkedKeyword.GetReadOnlyList($"KeyName IN ('{string.Join("','", Items.Select(q => { return q.Replace("'", "''"); })) }')")
				.Where(x => x.KeywordObject != null).OrderByDescending(x => x.KeywordObject.LinkedKeywords.Count).ToList();

			foreach (LinkedKeyword linkedKeyword in keys)
			{
				if (!SelectedKeywords.Contains(linkedKeyword.KeywordValue) && !AvailableKeywords.Contains(linkedKeyword.KeywordValue))
				{
					AvailableKeywords.Add(linkedKeyword.KeywordValue);
				}
			}

			SetupEditor();
		}

		private void FireKeywordChanged(List<string> keyword)
		{
			// Set to false here and back to true by SetupEditor, so the flag shows whether the
			// tokens were rebuilt after the last selection change.
			RefreshedSinceLastKeywordPress = false;
			if (KeywordSelectionChanged != null)
			{
				KeywordSelectionChanged(keyword);
			}
		}

		public void ResetSelections()
		{
			// Does not rebuild the tokens or raise the event.
			SelectedKeywords.Clear();
		}

		public string GetSelectedKeywordsString()
		{
			if (SelectedKeywords.Count > 0)
			{
				// Joined with ';' to match the split in SetSelectedKeywords.
				return String.Join(";", SelectedKeywords);
			}
			else
			{
				return string.Empty;
			}
		}

		public void SetSelectedKeywords(string keywords)
		{
			SelectedKeywords.Clear();
			if (string.IsNullOrEmpty(keywords))
				return;
			string[] kw = keywords.Split(';');
			foreach (string s in kw)
			{
				SelectedKeywords.Add(s);
			}

		}

    }
}

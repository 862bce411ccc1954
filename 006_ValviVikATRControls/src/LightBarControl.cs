using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Data;
using ValviVik.ATR.MachineManagement.Hardware;

namespace ValviVik.ATR.Controls
{
	/// <summary>
	/// A custom control that shows four LED bars (stacked vertically)
	/// </summary>
	public partial class LightBarControl : XtraUserControl, ILightBar
	{
		/// <summary>
		/// Phase shared by all blinking lights, so they flash together; a light that starts
		/// blinking joins the current phase.
		/// </summary>
		private bool _on = false;

		/// <summary>
		/// A list of spaces that are blinking (blink = on, then off)
		/// </summary>
		private List<EmptySpaceItem> _blinkies = new List<EmptySpaceItem>();

		/// <summary>
		/// Constructor
		/// </summary>
		public LightBarControl()
		{
			// Each light's Tag holds its lit gradient color, which TurnOn casts back to Color, so
			// every light passed to TurnOn needs a Color tag.
			InitializeComponent();

			redSpace.Tag = Color.Red;
			yellowSpace.Tag = Color.Yellow;
			greenSpace.Tag = Color.Green;
			blueSpace.Tag = Color.Blue;

			// Turn off all lights
			TurnOff(redSpace);
			TurnOff(greenSpace);
			TurnOff(yellowSpace);
			TurnOff(blueSpace);

			// Start the timer (used to blink LEDs)
			_blinkTimer.Start();

			// Shows the connection state from construction, before any ConnectivityChanged
			// notification arrives.
			ConnectivityChanged(ATRLiteManager.Connected);
		}

		/// <summary>
		/// Event handler: Timer tick, toggles the state of all blinking spaces
		/// </summary>
		/// <param name="sender">The timer</param>
		/// <param name="e">The event args (ignored)</param>
		private void _blinkTimer_Tick(object sender, EventArgs e)
		{

			// Toggle spaces that need to blink
			EmptySpaceItem[] blinking;
			lock (_blinkies)
			{
				blinking = _blinkies.ToArray();
			}
			foreach (EmptySpaceItem space in blinking)
			{
				if (_on)
				{
					// With the 2000 ms interval each light is lit for two seconds and dark for
					// two.
					TurnOff(space);
				}
				else
				{
					TurnOn(space);
				}
			}

			_on = !_on;
		}

		/// <summary>
		/// Adds a space to the list of spaces blinking
		/// </summary>
		/// <param name="item">The item to start blinking</param>
		private void StartBlinking(EmptySpaceItem item)
		{
			lock (_blinkies)
			{
				if (!_blinkies.Contains(item))
				{
					_blinkies.Add(item);
				}
			}
		}

		/// <summary>
		/// Removes a space from the list of spaces blinking
		/// </summary>
		/// <param name="item">The item to stop blinking</param>
		private void StopBlinking(EmptySpaceItem item)
		{
			lock (_blinkies)
			{
				if (_blinkies.Contains(item))
				{
					_blinkies.Remove(item); 
				}
			}
			// Always darkens the light, even if it was not blinking, so a steady red or blue is
			// also cleared.
			TurnOff(item);
		}
		
		/// <summary>
		/// Turns off a space on the control
		/// </summary>
		/// <param name="item">The space to turn off</param>
		private void TurnOff(EmptySpaceItem item)
		{
			// Send blocks until the UI context has applied the color, so calls from other threads
			// return only after the change.
			UIController.Global.RequestSynchronizationContext().Send(delegate
			{
				if (item != null && item.AppearanceItemCaption != null)
				{
					item.AppearanceItemCaption.BackColor = Color.Transparent;
					item.AppearanceItemCaption.BackColor2 = Color.Transparent;
				}
			}, null);
		}

		/// <summary>
		/// Turns on the space passed in
		/// </summary>
		/// <param name="item">The space to turn on</param>
		private void TurnOn(EmptySpaceItem item)
		{
			UIController.Global.RequestSynchronizationContext().Send(delegate
			{
				if (item != null && item.AppearanceItemCaption != null)
				{
					item.AppearanceItemCaption.BackColor = Color.White;
					// the tag is the color
					item.AppearanceItemCaption.BackColor2 = (Color)item.Tag;
				}
			}, null);
		}

		/// <summary>
		/// Turns on the green LED, turns off the red one, if both where on, 
		/// then the red is stopped blinking
		/// </summary>
		public void AllItemsIn()
		{
			// Clears both steady and blinking red.
			StopBlinking(redSpace);
			TurnOn(greenSpace);
		}

		/// <summary>
		/// Turns on the blue LED to indicate that an unusable random tag has been returned, 
		/// and warns the user that the random item tag can not be used.
		/// </summary>
		/// <param name="lightsOn">Is the light on?</param>
		public void UnusableReturned(bool lightsOn)
		{
			if(lightsOn)
			{
				TurnOn(blueSpace);

			}
			else
			{
				TurnOff(blueSpace);
			}
		}

		/// <summary>
		/// Turns off the green LED and turns on the red LED until all items are returned
		/// </summary>
		public void ItemsOut()
		{
			TurnOff(greenSpace);
			// Stops blinking first; otherwise the next tick could switch the steady red off.
			StopBlinking(redSpace);
			TurnOn(redSpace);
		}

		/// <summary>
		/// Turns off the green LED and blinks the red LED until all items are returned,
		/// only used when the item is Out of Calibration
		/// </summary>
		public void ItemsOutAndOutOfCalibration()
		{
			TurnOff(greenSpace);
			// Red is left as the blink timer sets it; a prior steady red may stay lit until the
			// next tick toggles it.
			StartBlinking(redSpace);
		}

		/// <summary>
		/// Puts the lights in their disconnected state (yellow on) 
		/// or connected state (yellow off)
		/// </summary>
		/// <param name="connected">True = connected (yellow off), 
		/// false = disconnected (yellow)</param>
		public void ConnectivityChanged(bool connected)
		{
			if (connected)
			{
				TurnOff(yellowSpace);
			}
			else
			{
				TurnOn(yellowSpace);
			}
		}

		/// <summary>
		/// Makes the blue LED blink while foreign tags are detected on the items
		/// </summary>
		public void ForeignTags(bool detected)
		{
			if (detected)
			{
				// A steady blue set by UnusableReturned is then toggled by the timer, and
				// StopBlinking turns it off.
				StartBlinking(blueSpace);
			}
			else
			{
				StopBlinking(blueSpace);
			}
		}

		/// <summary>
		/// Gauges the users settings to see if they're using the lightbar on the 
		/// badge screen
		/// </summary>
		public bool UsingLights
		{
			get {return ValviVik.ATR.BOL.Properties.Settings.Default.LightBarOnBadgeScreen; }
		}

	}
}

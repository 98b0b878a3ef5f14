/*
 * Holds one static flag, stored under its key with a default of true, that controls toolbar
 * display.
 */
using System;

namespace TalneBex {
	public static class CContentSettings {
		public static Boolean bDisplayOnToolbar {
			get {
				return m_bDisplayOnToolbar.Value;
			}
			set {
				m_bDisplayOnToolbar.Value = value;
			}
		}
		private static CBooleanSettings	m_bDisplayOnToolbar = new CBooleanSettings("DisplayContentWizardToolbar", true);
	}
}

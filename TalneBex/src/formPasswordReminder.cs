/*
 * A dialog that takes an account email and asks the toolbar query plugin to send the password,
 * running the request asynchronously. While the request is pending, every input control is
 * disabled and a status message is shown. When the plugin calls back, the handler moves to the UI
 * thread, re-enables the controls and closes the form. Cancel simply closes the form.
 */
using System;
using System.Windows.Forms;

namespace TalneBex {
	public partial class formPasswordReminder : Form {
		public formPasswordReminder() {
			InitializeComponent();

			// Clears the designer's placeholder text so the message area starts out empty.
			labelMessage.Text = "";
		}

		//////////////////////////////////////////////////////////////////////////////
		//	Event handlers

		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		private void	buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}
		
		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		private void	buttonSendPassword_Click(object sender, EventArgs e) {
			// Disabling first stops a second click or a cancel while the request is pending.
			FormUI_Update(false);

			labelMessage.Text = "Sending. Please wait...";

			// The completion method is passed as the callback. It may be called off the UI thread,
			// which ToolbarQuery_Complete handles.
			CToolbarQueryPlugin	oTQPlugin = new CToolbarQueryPlugin(ToolbarQuery_Complete);

			// The email text is passed as entered, without checks, before RunAsync starts the
			// request.
			oTQPlugin.SendPassword(textUsername.Text);
			oTQPlugin.RunAsync();
		}

		//////////////////////////////////////////////////////////////////////////////
		//

		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		private void	ToolbarQuery_Complete(CToolbarQueryPlugin a_oTQPlugin) {
			// Invoke calls this same method again on the UI thread with the same plugin. The
			// return makes the body below run only once, on that thread.
			if (InvokeRequired) {
				Invoke(new callbackToolbarQuery(ToolbarQuery_Complete), new object[] {a_oTQPlugin} );
				return;
			}

			// The plugin's result is not inspected, so the form closes whatever the outcome.
			FormUI_Update(true);

			Close();
		}

		//++//////////////////////////////////////////////////////////////////////////////
		//--//////////////////////////////////////////////////////////////////////////////
		private void	FormUI_Update(Boolean a_bEnabled) {
			if (a_bEnabled) {
				textUsername.Enabled = true;
				buttonSendPassword.Enabled = true;
				buttonCancel.Enabled = true;
			}
			else {
				textUsername.Enabled = false;
				buttonSendPassword.Enabled = false;
				buttonCancel.Enabled = false;
			}
		}
	}
}

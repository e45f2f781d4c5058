/*
 * Clicks a WPF button from code through its UI Automation invoke pattern, the same route an
 * automation client would take.
 */
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace Aldario.PdfViewer.Logic.Services {

	public class ButtonService
	{
		public void ClickButton(Button button)
		{
			ButtonAutomationPeer buttonAutomationPeer = new ButtonAutomationPeer(button);
			IInvokeProvider invokeProvider = buttonAutomationPeer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
			// If the peer yields no invoke provider the call does nothing, with no exception.
			invokeProvider?.Invoke();
		}

	}

}

/*
 * Declares banner show and hide, banner height in pixels, and an offline-banner click event.
 */
using UnityEngine;

namespace Renrebex.Sdk
{
	public interface IBannerPlugin
	{
		event OnOfflineBannerClicked OnOfflineBannerClicked;

		void Show();

		void Hide();

		int GetBannerHeightPx();
	}
}

/*
 * Runs the Android-side startup that MainActivity calls after Forms initialisation and before
 * loading the app. It initialises image, dialog and button renderers with the given activity,
 * registers a payment service in the shared container, and starts the common services.
 */
using Android.App;
using Torretec.Interfaces;
using System.Collections.Generic;
using Xamarin.Forms;
using FreshTinyIoC;
using Acr.UserDialogs;

namespace OBRETOR.Droid
{
	public class BootstrapRunner
	{
		public static void Run(Activity act)
		{
			var x2 = typeof(Torretec.Xamarin.FontAwesome.Initialise);
			FFImageLoading.Forms.Platform.CachedImageRenderer.Init(false);
			var svgCachedImage = typeof(FFImageLoading.Svg.Forms.SvgCachedImage);

			UserDialogs.Init(() => act);
			ButtonCircle.FormsPlugin.Droid.ButtonCircleRenderer.Init();

            var urlSchema = "vpatestpeachpayment";
            var debugMode = false;

            // The return URL uses the same scheme as the IntentFilter on MainActivity. A redirect
            // to it therefore reopens that activity, whose OnNewIntent hands the intent back to
            // this registered service.
            FreshTinyIoCContainer.Current.Register<IPeachPayment, Torretec.PeachPayment.Android.TorretecPeachPayment>(new Torretec.PeachPayment.Android.TorretecPeachPayment(act, $"{urlSchema}://result", new List<string> { "VISA", "MASTER" }, debugMode));

            //CORE Services Init
            Torretec.Common.Droid.TorretecCommon.Init("", act, "OBRETOR");
		}
	}
}

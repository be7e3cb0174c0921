/*
 * Plain data item for a button grid: an Id, display Text, an image source, a tap parameter and an
 * IsMultiple flag, set through the constructor or the properties.
 */
using System;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.Models
{
    public class ButtonGridFlowListViewModel
    {

		public Guid Id { set; get; }
		public string Text { set; get; }
		public string TapParamater {set;get;}

		public string ImageSrc { get; set; }

		public ButtonGridFlowListViewModel() { }

		public ButtonGridFlowListViewModel(string text, string tapParameter, string imageSrc)
        {
			Text = text;
			TapParamater = tapParameter;
			ImageSrc = imageSrc;
			
			
		}
		
		public bool IsMultiple { get; set; }
    }
}

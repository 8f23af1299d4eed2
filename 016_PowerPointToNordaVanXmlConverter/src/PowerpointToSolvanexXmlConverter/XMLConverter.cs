/*
 * Rewrites a JSON list of slide ranges so that no range bound exceeds the number of visible slides
 * in the open presentation, and returns the rebuilt string. GetReArrangedSlidesRangeString decodes
 * the JSON, reads and writes each range's start and end members through two helpers that build
 * runtime-binder call sites, and joins pieces read from AnimationConversion.StringTable.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.IO;
using Microsoft.Office.Core;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;


namespace ZendaVik.PowerPointToNordaVanXmlConverter
{
    public partial class XmlConverter
    {
		public string GetReArrangedSlidesRangeString(string slidesRange)
        {
			string result = string.Empty;
			// An empty string is returned when either index is unset (-1), when the start index is
			// not 1, or when no presentation is loaded.
			if (this.SlideIndexStrat == -1 || this.SlideIndexEnd == -1)
			{
				return result;
			}
			if (this.SlideIndexStrat != 1)
			{
				return result;
			}
			if (this.presentation != null)
			{
				int count = this.presentation.Slides.Count;
				// Hidden slides are subtracted from count, so with 10 slides of which 2 are
				// hidden, bounds are capped at 8; when hidden slides are included, the input is
				// returned unchanged.
				if (!this.IncludeHiddenSlide)
				{
					Microsoft.Office.Interop.PowerPoint.Slides slides = this.presentation.Slides;
					for (int i = this.presentation.Slides.Count; i > 0; i--)
					{
						Microsoft.Office.Interop.PowerPoint.Slide slide = slides[i];
						if (slide.SlideShowTransition != null && slide.SlideShowTransition.Hidden == Microsoft.Office.Core.MsoTriState.msoTrue)
						{
							count--;
						}
					}
					dynamic obj = System.Web.Helpers.Json.Decode(slidesRange);
					// If decoding yields null, the result stays empty.
					if (obj != null)
					{
						string startName = AnimationConversion.StringTable.ReadEncodedString(8718);
						string endName = AnimationConversion.StringTable.ReadEncodedString(8721);
						result = AnimationConversion.StringTable.ReadEncodedString(4319);
						for (int j = 0; j < GetDynamicMember((object)obj, AnimationConversion.StringTable.ReadEncodedString(8745)); j++)
						{
							object range = obj[j];
							if (GetDynamicMember(range, startName) > count)
							{
								SetDynamicMember(range, startName, count);
							}
							if (GetDynamicMember(range, endName) > count)
							{
								SetDynamicMember(range, endName, count);
							}
							result += AnimationConversion.StringTable.ReadEncodedString(8724) + GetDynamicMember(range, startName) + AnimationConversion.StringTable.ReadEncodedString(8731) + GetDynamicMember(range, endName) + AnimationConversion.StringTable.ReadEncodedString(8738);
							// Stops once a range reaches the last visible slide, so later ranges
							// are dropped; with count 8, ranges 1-5, 6-12 and 13-14 become 1-5 and
							// 6-8.
							if (GetDynamicMember(range, endName) == count)
							{
								break;
							}
						}
						// Any trailing comma is removed before the closing piece is appended.
						result = result.TrimEnd(new char[]
						{
							','
						}) + AnimationConversion.StringTable.ReadEncodedString(4322);
					}
				}
				else
				{
					return slidesRange;
				}
			}
			return result;
		}

		/// <summary>
		/// Creates a new GetMember call site on every call; the result is dynamic, so the
		/// comparisons with count bind at run time.
		/// </summary>
		private static dynamic GetDynamicMember(object target, string memberName)
		{
			CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(XmlConverter), new CSharpArgumentInfo[]
			{
				CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
			}));
			return site.Target(site, target);
		}

		/// <summary>
		/// The value argument is bound with its compile-time type int, and a new SetMember call
		/// site is built on every call.
		/// </summary>
		private static void SetDynamicMember(object target, string memberName, int value)
		{
			CallSite<Func<CallSite, object, int, object>> site = CallSite<Func<CallSite, object, int, object>>.Create(Microsoft.CSharp.RuntimeBinder.Binder.SetMember(CSharpBinderFlags.None, memberName, typeof(XmlConverter), new CSharpArgumentInfo[]
			{
				CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
				CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
			}));
			site.Target(site, target, value);
		}
	}

}

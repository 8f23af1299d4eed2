/*
 * Holds one presentation page: an id and an index that are fixed at construction because their
 * setters are private, and a public TextRuns list that the loader fills with one entry per text
 * span.
 */
using System.Collections.Generic;

namespace AnimationConversion
{
/// <summary>
/// A class describing a specified page of a presentation
/// </summary>
internal   class SlideInfo
    {
		private int slideIndex;
		private int slideId;

		public List<TextRun> TextRuns = new List<TextRun>();

		public SlideInfo()
        {
		}

		public SlideInfo(int slideId, int slideIndex)
        {
			this.slideIndex = slideIndex;
			this.slideId = slideId;
		}

		public int SlideId
        {
			get { return slideId; }
			private set { slideId = value; }
		}

		public int SlideIndex
        {
			get { return slideIndex; }
			private set { slideIndex = value; }
		}
    }
} 

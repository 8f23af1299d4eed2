/*
 * Describes one hyperlink on a slide and normalizes its target into Link, with SlideJump marking
 * targets that are slide numbers rather than addresses. The four-argument constructor compares the
 * link kind against StringTable strings. A fixed-target kind, a next-slide kind and a
 * previous-slide kind become jumps, as does a kind whose number is taken from web. A prefixed
 * query string supplies a numeric id, and other kinds keep web, with null stored as an empty
 * string.
 */
using System.Drawing;
using System.Web;

namespace AnimationConversion
{
internal class SlideLink
    {
		private string linkWeb;
		private int slideIndex;
		private string shapeID;
		private System.Drawing.RectangleF rectangle;
		private bool slideJump=false;

		public SlideLink(string linkWeb)
        {
			// A null address is stored as an empty string; slideJump stays false and slideIndex
			// stays zero.
			this.linkWeb = linkWeb == null ? "" : linkWeb;
		}

		public SlideLink(string web, string link, string shapeId,int slideNo)
        {
			this.slideIndex = slideNo;
			this.shapeID = shapeId == null ? "" : shapeId;
			if (link == StringTable.ReadEncodedString(2309))
			{
				this.linkWeb = StringTable.ReadEncodedString(2683);
				slideJump = true;
			}
			else if (link == StringTable.ReadEncodedString(2390))
			{
				// Relative targets come from slideNo, so on slide 4 this case stores "5" and the
				// next branch stores "3"; on slide 0 the next branch gives "-1".
				this.linkWeb = $"{slideNo+1}";
				slideJump = true;
			}
			else if (link == StringTable.ReadEncodedString(2469))
			{
				this.linkWeb = $"{slideNo-1}";
				slideJump = true;
			}
			else if (link == StringTable.ReadEncodedString(2556))
			{
				// web must be non-null here because Replace is called on it. Two StringTable
				// substrings are removed and the rest must parse as an integer; otherwise linkWeb
				// stays null and slideJump stays false.
				string slideNoTxt=web.Replace(StringTable.ReadEncodedString(1656),"").Replace(StringTable.ReadEncodedString(995),"");
				int slideIdx;
				if (int.TryParse(slideNoTxt, out slideIdx))
                {
					this.linkWeb = slideIdx.ToString();
					this.slideJump = true;
				}
			}
			else if (link == StringTable.ReadEncodedString(2603) || link == StringTable.ReadEncodedString(2644) || link == null)
			{
				// A null link is handled in this branch, so the StartsWith call below never
				// receives null.
				this.linkWeb = web == null ? "" : web;
			}
			else if (link.StartsWith(StringTable.ReadEncodedString(2686)))
            {
				// The text after the prefix is parsed as a URL query, and the parameter named by
				// another StringTable entry is read as the slide id; a missing or non-numeric id
				// leaves linkWeb null.
				string query = link.Substring(StringTable.ReadEncodedString(2686).Length);
				var url = HttpUtility.ParseQueryString(query);
				string id = url.Get(StringTable.ReadEncodedString(2729));
				int slideindex;
				if (int.TryParse(id, out slideindex))
                {
					// With no address, the id alone becomes a slide jump. Otherwise the id is
					// appended to web after a separator only when it is above zero, so id 0 keeps
					// web unchanged, and SlideJump stays false.
					if (string.IsNullOrEmpty(web))
                    {
						this.linkWeb = slideindex.ToString();
						this.slideJump=true;
					}
					else
                    {
						this.linkWeb = web + (slideindex > 0 ? StringTable.ReadEncodedString(1575) + slideindex.ToString() : "");
					}
				}
			}
			else
            {
				this.linkWeb = web == null ? "" : web;
			}
		}


		internal string Link { 
			get { return linkWeb; }
			set { linkWeb = value; }
		}

		public int SlideIndex
		{
			get { return slideIndex; }
			private set { slideIndex = value; }
		}

		internal string ShapeId
        {
			get { return shapeID; }
			set { shapeID = value;}
        }

		internal RectangleF Rectangle
		{
			get { return rectangle; }
			set { rectangle = value; }
		}

		internal bool SlideJump
        {
			get { return slideJump; }
			set { slideJump = value; }
        }
	}
}

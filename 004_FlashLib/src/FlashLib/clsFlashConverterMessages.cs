/*
 * Holds error message text for a missing Movie node, a missing rectangle tag under Shape, and a
 * missing PlaceObject id attribute.
 */
namespace ZendaVik.FlashLib.FlashConverter
{
	public class Messages
	{
		public const string MovieNodeNotFound = "Movie node not found";
        #region Rectangle Strings
        public const string TrectangleTagNotFound = "You need to define rectangle tag under Shape node.";
        #endregion
        #region Placeobject Strings
        public const string PlaceObjectIdAttribNotFound = "You need to specify id attribute of Placeobject tag."; 
        #endregion
	}
}

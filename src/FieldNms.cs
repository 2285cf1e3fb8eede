namespace BRITEVIA
{
	/// <summary>
	/// The element names of the data file. Under PASSWORDS each child holds one label or value of
	/// an entry, with its category, application and notes as attributes.
	/// </summary>
	public class FieldNms
	{
		public const string ROOT			= "BRITEVIA";
		public const string CATEGORIES		= "CATEGORIES";
		public const string CATEGORY		= "CATEGORY";
		public const string APPLICATIONS	= "APPLICATIONS";
		public const string APPLICATION		= "APPLICATION";
		public const string FIELDS			= "FIELDS";
		public const string FIELD			= "FIELD";
		public const string PASSWORDS		= "PASSWORDS";
		public const string PASSWORD		= "PASSWORD";
		public const string SETTINGS		= "SETTINGS";
	}
}

/*
 * Names four kinds of dialog a caller can choose.
 */
namespace Device.Resources.Classes
{
	public enum DialogType
	{
		/// <summary>
		/// First member, so it is the default value, zero.
		/// </summary>
		Success,
		Warning,
		Error,
		Question
	}
}

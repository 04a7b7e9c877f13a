using System.Windows.Forms;

namespace Configurator
{
	public interface IDDF
	{
		// After parent sets up links, this call lets us finish touches.
		void Initialize();
	}

	public enum UIType
	{
		String,
		Int,			// Radio Buttons
		Bool,			// Checkbox
		Enum,			// ComboBox.  Includes dynamic enums.
		Mask,
	}

	public enum RegType
	{
		String,
		Integer,
	}
}

namespace FitTestCommon
{
	/// <summary>
	/// Empty class; it carries no members and nothing depends on its contents.
	/// </summary>
	class CommonPathHelper
	{
		// this file exists as a placeholder for the package to build successfully
	}
}

/// <summary>
/// Every method body is empty, so calls compile but have no effect and their arguments are ignored.
/// </summary>
public static class ConsoleProDebug {

	public static void Clear() {

	}

	/// <summary>
	/// Log text to the specified filter
	/// </summary>
	public static void LogToFilter(string inLog, string inFilterName) {

	}

	/// <summary>
	/// Add a watch to the specific section. Use to track a piece of data over time.
	/// </summary>
	public static void Watch(string inName, string inValue) {

	}

	/// <summary>
	/// Triggers a search for the specific text. Press enter in the input field to iterate matches.
	/// </summary>
	public static void Search(string inText) {

	}
}

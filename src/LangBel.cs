/// <summary>
/// A LangSwitcher whose text the code changes: it follows every frame, so a new text shows at once.
/// </summary>
public class LangBel : LangSwitcher {
	void Update(){
		Change();
	}
}

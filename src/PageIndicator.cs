/// <summary>
/// Marks only the toggle at the given index as selected; an index outside the toggles selects none.
/// </summary>
public class PageIndicator : UIContainer {
	public int pageIndex {
		get; private set;
	}
	
	public UIToggle[] indicators;
	
	public void SetPage(int pageIndex) {
		this.pageIndex = pageIndex;
		for(int i = 0; i < indicators.Length; i++) {
			indicators[i].SetSelect(i == pageIndex);
		}
	}
}

/*
 * Tab bar that slides an indicator sprite to the chosen tab. Before the base class updates the
 * selection, choosing a different tab restarts scrollSprite's tween from its current position to
 * the tab's x (horizontal) or y, keeping the other axis.
 */
using UnityEngine;

public class ScrollTabBar : TabBar {
    public TweenPosition scrollSprite;

    public bool horizontal = true;

    protected override void OnToggleSelect(ToggleButton click) {
        if (currentSelected != click && scrollSprite != null) {
            scrollSprite.from = scrollSprite.transform.localPosition;
            if (horizontal) {
                scrollSprite.to = new Vector3(click.transform.localPosition.x, scrollSprite.from.y, 0f);
            } else {
                scrollSprite.to = new Vector3(scrollSprite.from.x, click.transform.localPosition.y, 0f);
            }
            scrollSprite.ResetToBeginning();
            scrollSprite.PlayForward();
        }

        base.OnToggleSelect(click);
    }
}

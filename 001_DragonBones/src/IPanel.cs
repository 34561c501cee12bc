/// <summary>
/// Panel contract: open, close with a back flag and bool result, show, hide, a pop-up flag and
/// NotPanel.
/// </summary>
public interface IPanel
{
    bool Close(bool back = true);

    void Open(bool showOnly = false, bool dontClose = false);

    void Show();

    void Hidden();

    bool IsPopUp { get; }

    void NotPanel();
}

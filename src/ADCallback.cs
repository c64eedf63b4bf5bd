/// <summary>
/// What a caller of ADManager.showVideo hands in to hear how the video went; index is the one it
/// passed.
/// </summary>
public interface ADCallback
{
    void onVideoComplete(int index);
    void onVideoFailed(int index);
    void onVideoClose(int index);
    void onVideoShow(int index);
}

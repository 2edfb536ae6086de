/// <summary>
/// Declares callbacks named for exposures, clicks, play-button presses and plays of videos, video
/// topics and categories, sceneries and panoramas. Overloads add a topic id or a type string to the
/// same call. videoPlayDuration carries a duration, and videoQualityPlay carries a quality string.
/// The recommendation calls carry a parent id and a source string. Implementations decide what each
/// call does.
/// </summary>
public interface IBeaconProxy
{
    void videoTopicExposure(int videoTopicId);

    void videoTopicClick(int videoTopicId);

    void videoTopicDetailExposure(int videoTopicId);

    void videoCategoryClick(int cateId);

    void videoExposure(int videoId);

    void videoExposure(int videoId, int topicId);

    void videoClick(int videoId);

    void videoDetailExposure(int videoId);

    void videoDetailPlayButton(int videoId);

    void videoDetailPlayButton(int videoId, int topicId);

    void videoPlayButton(int videoId);

    void videoPlayButton(int videoId, int topicId);

    void videoPlayButton(int videoId, string type);

    void videoPlayDuration(int videoId, int duration);

    void videoPlay(int videoId);

    void videoQualityPlay(string quality);

    void reportVideoCommendPlayClick(int videoId, int parentId, string source);

    void reportVideoCommendListShow(int videoId, int parentId, string source);

    void videoDownloadedPlay(int videoId);

    void sceneryCategoryExposure();

    void sceneryCategoryClick();

    void sceneryExposure(int sceneryId);

    void sceneryClick(int sceneryId);

    void sceneryDetailExposure(int sceneryId);

    void panoramaDirectPlayButton(int sceneryId);

    void panoramaDetailPlayButton(int sceneryId);

    void panoramaPlay(int platform);

    void panoramaPicturePlay(int pictureId);
}

/// <summary>
/// Contract for a component that displays a picture on demand.
/// </summary>
public interface IAvatarLoader {
    void ShowPicture();
}

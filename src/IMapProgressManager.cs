/// <summary>
/// Contract for loading, saving and clearing per-level star counts.
/// </summary>
public interface IMapProgressManager {
    int LoadLevelStarsCount(int level);
    void SaveLevelStarsCount(int level, int starsCount);
    void ClearLevelProgress(int level);
}

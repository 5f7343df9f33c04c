/// <summary>
/// Contract for token sign-in, renaming the user and checking identity by id.
/// </summary>
public interface ILoginManager
{
    void LoginWithFB(string accessToken, string titleId);
    void UpdateName(string userName);
    bool IsYou(string playFabId);
}

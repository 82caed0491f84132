namespace DALRONO.TORMEREX.UIPresentation.Properties;

internal static class BuildMetadata
{
    public const string BranchName = "";
    public const string PullRequestNumber = "";
    public const string PullRequestTitle = "";
    public const string CommitSha = "";
    public const string CommitMessage = "";
}

/*
 * Possible consent outcomes: none, agree or disagree.
 */
namespace ElbeRix.Monetization
{
    public enum ConsentResult
    {
        none,
        agree,
        disagree,
    }
}

// Stand-in for the Apple sign-in plug-in (Unity "Sign in with Apple" plug-in, placed by the project under com.avalon.*): the
// credential and error interfaces that its callbacks pass.
namespace com.avalon.signWithApple.Interfaces
{
    public interface ICredential
    {
        string User { get; }
    }

    public interface IAppleError
    {
    }
}

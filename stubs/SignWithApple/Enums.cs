// Stand-in for the Apple sign-in plug-in (Unity "Sign in with Apple" plug-in, placed by the project under com.avalon.*): the
// options of a full sign-in.
using System;

namespace com.avalon.signWithApple.Enums
{
    [Flags]
    public enum LoginOptions
    {
        IncludeFullName = 1,
        IncludeEmail = 2
    }
}

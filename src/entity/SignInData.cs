/*
 * Seven flags, one for each day of a seven-day sign-in sequence.
 */
namespace com.avalon.entity
{
    public class SignInData
    {
        public bool firstDay { get; set; }
        public bool secondDay { get; set; }
        public bool thirdDay { get; set; }
        public bool fourthDay { get; set; }
        public bool fifthDay { get; set; }
        public bool sixthDay { get; set; }
        public bool seventhDay { get; set; }
    }
}

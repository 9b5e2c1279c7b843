/*
 * Declares an empty public class with no members, fields or behavior.
 */
namespace EmulatorFTDriver
{
    public class EmulatorDriverStub
    {
    }
}

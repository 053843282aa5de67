/*
 * Lists target platforms and Android stores, three of each, as bare enums.
 */
namespace Sparrow
{
    public enum enTargetPlatform { AMAZON, GOOGLE, NOKIAX };

    public enum AndroidStore { Amazon, GooglePlay, NokiaStore };
}

/*
 * Base URLs for the two APIs. BaseUrl reads WHEEL_SIZE_API_URL on each access and falls back to a
 * fixed default.
 */
namespace ZenroZo.Service
{
    public static class EndPoints
    {
        public static string Key => "YOUR_WHEEL_SIZE_API_KEY";
        public static string BaseUrl => System.Environment.GetEnvironmentVariable("WHEEL_SIZE_API_URL") ?? "https://api.wheel-size.com/v1/";

        public static string BaseUrlApi => "https://localhost:44344/";
    }
}

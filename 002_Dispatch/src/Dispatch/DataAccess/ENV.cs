namespace Dispatch.DataAccess;

    public static class ENV
    {
        public const string ConnectionString =
#if DEBUG
            "http://localhost:5001"
#else
            "https://server.towing.example"
#endif
                                    + "/";
}

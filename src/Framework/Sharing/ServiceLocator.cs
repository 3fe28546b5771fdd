namespace Framework.Sharing
{
    /// <summary>
    /// Holds the service provided for ServiceType; until one is provided, Get returns a new
    /// NullServiceType.
    /// </summary>
    public static class ServiceLocator<ServiceType, NullServiceType>
        where ServiceType : class
        where NullServiceType : ServiceType, new()
    {
        private static ServiceType service;

        public static ServiceType Get()
        {
            if (service == null)
            {
                return new NullServiceType();
            }
            return service;
        }

        public static void Provide(ServiceType provided)
        {
            service = provided;
        }
    }
}

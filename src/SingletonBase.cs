namespace ListLeaker
{
    /// <summary>
    /// One shared instance of T, made on first use.
    /// </summary>
    public class SingletonBase<T> where T : new()
    {
        private static readonly System.Lazy<T> instance = new System.Lazy<T>(() => new T());

        public static T Instance
        {
            get { return instance.Value; }
        }
    }
}

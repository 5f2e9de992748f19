// Stand-in for Unity's Social API: the local user is a signed-in local player; Authenticate answers true.
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser : ILocalUser
    {
        public string userName { get; private set; } = "Player";
        public string id { get; private set; } = "0";
        /// <summary>
        /// Starts true, so callers see a signed-in user before any Authenticate call; Unity's
        /// LocalUser starts unauthenticated.
        /// </summary>
        public bool authenticated { get; private set; } = true;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback?.Invoke(true);
        }

        public void SetUserName(string name) => userName = name;
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();
    }
}

// Stand-in for the VK social network's SDK (a sign-in service): accounts from vk-accounts.json.
using System.Collections.Generic;

namespace VK
{
    public class VKUser
    {
        public string id;
        public string name;
        public List<string> friends;
    }
}

/*
 * Marks a class with singleton settings: an optional name, a persistence flag, and optional lists
 * of banned scene indexes and scene names, all exposed as read-only properties.
 */
using System;

namespace SolvoTix
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CSingletonAttribute : Attribute
    {
        private readonly string name;
        private readonly bool persistant;
        private readonly int[] banedSceneIndexes;
        private readonly string[] banedSceneNames;

        /// <summary>
        /// This form sets only persistence, so Name and both ban lists stay null.
        /// </summary>
        public CSingletonAttribute(bool pPersistant)
        {
            this.persistant = pPersistant;
        }

        /// <summary>
        /// Omitted ban lists are null, not empty arrays, so readers of BanedSceneIndexes and
        /// BanedSceneNames must check for null.
        /// </summary>
        public CSingletonAttribute(string pName, bool pPersistant = true, int[] pBanedSceneIndexes = null, string[] pBanedSceneNames = null)
        {
            this.name = pName;
            this.persistant = pPersistant;
            this.banedSceneIndexes = pBanedSceneIndexes;
            this.banedSceneNames = pBanedSceneNames;
        }

        public string Name => name;
        public bool Persistant => persistant;
        public int[] BanedSceneIndexes => banedSceneIndexes;
        public string[] BanedSceneNames => banedSceneNames;
    }
}

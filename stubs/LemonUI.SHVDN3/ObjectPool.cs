// Stand-in for LemonUI's LemonUI.ObjectPool and LemonUI.IProcessable: the set of menus and screen objects a script
// owns. Process() is called by the script once per frame; it lets every visible object read its input and draw.
using System;
using System.Collections.Generic;

namespace LemonUI
{
    /// <summary>
    /// Something the pool processes every frame.
    /// </summary>
    public interface IProcessable
    {
        bool Visible { get; set; }

        /// <summary>
        /// Reads input (if it takes any) and draws, when visible.
        /// </summary>
        void Process();
    }

    public class ObjectPool
    {
        private static int frame;
        private static bool processing;
        private readonly List<IProcessable> objects = new List<IProcessable>();

        /// <summary>
        /// The number of the frame being processed while a pool's Process runs, otherwise -1. A menu shown during
        /// processing does not read the controls of that frame (which were meant for the menu that opened it).
        /// </summary>
        internal static int ProcessingFrame => processing ? frame : -1;

        /// <summary>
        /// True while at least one object of the pool is visible.
        /// </summary>
        public bool AreAnyVisible
        {
            get
            {
                foreach (IProcessable obj in objects)
                {
                    if (obj.Visible)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Adds an object. An object can be added once; a second add throws.
        /// </summary>
        public void Add(IProcessable obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            if (objects.Contains(obj))
            {
                throw new InvalidOperationException("The object is already part of this pool.");
            }
            objects.Add(obj);
        }

        /// <summary>
        /// Hides every object of the pool.
        /// </summary>
        public void HideAll()
        {
            foreach (IProcessable obj in objects.ToArray())
            {
                obj.Visible = false;
            }
        }

        /// <summary>
        /// Processes the visible objects: called once per frame.
        /// </summary>
        public void Process()
        {
            frame++;
            processing = true;
            try
            {
                // A copy: handlers run from here may add objects or open other menus.
                foreach (IProcessable obj in objects.ToArray())
                {
                    if (obj.Visible)
                    {
                        obj.Process();
                    }
                }
            }
            finally
            {
                processing = false;
            }
        }
    }
}

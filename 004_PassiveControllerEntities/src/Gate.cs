/*
 * Lets many callers hold the gate at once and lets one locker shut it once they have all left.
 * Enter counts an occupant unless the gate is locked, Exit removes one and wakes any waiters, and
 * Lock blocks until the count reaches zero before setting the lock. Unlock clears the lock and
 * wakes no one. Every member takes the same private mutex, and each successful Enter needs a
 * matching Exit, or Lock keeps waiting.
 */
using System.Threading;

namespace PassiveControllerEntities
{
    public class Gate
    {
        private readonly object mutex = new object();
        private bool isLocked;
        private int occupantCount;

        public bool IsLocked
        {
            get
            {
                lock(mutex)
                {
                    return isLocked;
                }
            }
            // Setting true here locks at once, without waiting for occupants the way Lock does.
            set
            {
                lock(mutex)
                {
                    isLocked = value;
                }
            }
        }

        public Gate()
        {
            isLocked = false;
            occupantCount = 0;
        }

        public bool Enter()
        {
            lock(mutex)
            {
                if (isLocked)
                {
                    return false;
                }
                ++occupantCount;
                return true;
            }
        }

        public bool Exit()
        {
            lock(mutex)
            {
                if (occupantCount > 0)
                {
                    --occupantCount;
                    // Wakes every thread waiting in Lock so each one rechecks the count. An Exit
                    // with no occupants returns false and changes nothing.
                    Monitor.PulseAll(mutex);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Close the gate
        /// </summary>
        /// <returns></returns>
        public bool Lock()
        {
            lock(mutex)
            {
                if (isLocked)
                {
                    return false;
                }
                // Monitor.Wait releases the mutex while waiting, and the gate is not locked yet,
                // so Enter can still add occupants during the wait.
                while(occupantCount > 0)
                {
                    Monitor.Wait(mutex);
                }
                if (isLocked)
                {
                    // Another locker took the gate while this one was waiting.
                    return false;
                }
                isLocked = true;
                return true;
            }
        }

        /// <summary>
        /// Open the gate
        /// </summary>
        /// <returns></returns>
        public bool Unlock()
        {
            lock(mutex)
            {
                if (!isLocked)
                {
                    return false;
                }
                isLocked = false;
                return true;
            }
        }
    }
}

/*
 * Keeps a stack of AppMenu entries as the user's navigation path, with the current menu on top. go
 * records where the user was on the current menu, or in topPage and topMenuIdx when the stack is
 * empty. It then either pops when the target is the menu just below, acting as a back step, or
 * pushes the target. Menus are compared with Equals, which AppMenu does not override, so only the
 * same instance matches. Most methods lock one shared object, and each change first clears the two
 * cached path strings.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class AppMenuHistory
{
    private int topPage;

    private int topMenuIdx;

    private Stack<AppMenu> history = new Stack<AppMenu>();

    private object lockObject = new object();

    private string trees1;

    private string trees2;

    public AppMenuHistory()
    {
    }

    public int getTopPage()
    {
        return topPage;
    }

    public int getTopMenuIdx()
    {
        return topMenuIdx;
    }

    public bool go(AppMenu appMenu, int curPage, int menuIdx)
    {
        lock (lockObject)
        {
            Log.d("main", "go(appMenu=" + appMenu + ", curPage=" + curPage + ", menuIdx=" + menuIdx + ")");
            if (appMenu == null)
            {
                throw new System.ArgumentException("appMenu is null");
            }
            initTrees();
            AppMenu currentMenu = getCurrentMenu();
            // The page and index are saved before the stack changes, so they stay on the entry
            // being left.
            if (currentMenu != null)
            {
                currentMenu.setPage(curPage);
                currentMenu.setMenuidx(menuIdx);
            }
            else
            {
                topPage = curPage;
                topMenuIdx = menuIdx;
            }
            AppMenu backMenu = getBackMenu();
            // Example: stack [B, A] with B on top; go(A) finds A as the back menu, pops B and
            // returns false, leaving [A].
            if (backMenu != null && backMenu.Equals(appMenu))
            {
                history.Pop();
                return false;
            }
            AppMenu currentMenu2 = getCurrentMenu();
            // Going to the menu already on top pushes nothing but still returns true.
            if (currentMenu2 == null || !currentMenu2.Equals(appMenu))
            {
                UnityEngine.Debug.Log(appMenu.ToString());
                history.Push(appMenu);
            }
            return true;
        }
    }

    public AppMenu goBack()
    {
        lock (lockObject)
        {
            initTrees();
            // The back menu is read before the pop, so with [B, A] this returns A and leaves [A];
            // with one entry it returns null and empties the stack.
            AppMenu backMenu = getBackMenu();
            Log.d("main", "goBack(lastMenu=" + backMenu);
            if (history.Count > 0)
            {
                history.Pop();
            }
            return backMenu;
        }
    }

    public void goTop()
    {
        lock (lockObject)
        {
            initTrees();
            history.Clear();
        }
    }

    public AppMenu getBackMenu()
    {
        lock (lockObject)
        {
            if (history.Count >= 2)
            {
                // ToArray lists a stack top first, so index 1 is the entry just under the current
                // menu.
                return history.ToArray()[1];
            }
            return null;
        }
    }

    public AppMenu getCurrentMenu()
    {
        lock (lockObject)
        {
            if (history.Count >= 1)
            {
                return history.Peek();
            }
            return null;
        }
    }

    public AppMenu getFirstMenu()
    {
        lock (lockObject)
        {
            if (history.Count >= 1)
            {
                // The last array slot is the bottom of the stack, the first menu pushed.
                return history.ToArray()[history.Count - 1];
            }
            return null;
        }
    }

    public string getCurrentMenuKey()
    {
        lock (lockObject)
        {
            AppMenu currentMenu = getCurrentMenu();
            string key = ((currentMenu != null) ? currentMenu.getKey() : null);
            // A current key equal to this literal is reported as "2"; other keys, and null for an
            // empty stack, are returned as they are.
            if (!"603461".Equals(key))
            {
                return key;
            }
            return "2";
        }
    }

    public MenuType getCurrentMenuType()
    {
        lock (lockObject)
        {
            AppMenu currentMenu = getCurrentMenu();
            if (currentMenu == null)
            {
                return MenuType.DEFAULT;
            }
            return currentMenu.getMenuType();
        }
    }

    public MenuType getFirstMenuType()
    {
        lock (lockObject)
        {
            AppMenu firstMenu = getFirstMenu();
            if (firstMenu == null)
            {
                return MenuType.DEFAULT;
            }
            return firstMenu.getMenuType();
        }
    }

    public bool isBatang()
    {
        return history.Count == 0;
    }

    public int depth()
    {
        return size();
    }

    public int size()
    {
        return history.Count;
    }

    public AppMenu getLast()
    {
        lock (lockObject)
        {
            if (history.Count >= 1)
            {
                // Index 0 is the top of the stack, the menu pushed last.
                return history.ToArray()[0];
            }
            return null;
        }
    }

    public override string ToString()
    {
        return history.ToString();
    }

    public string toTrees()
    {
        // Titles are joined with " > ", which also follows the last title, e.g. "Home > Part 1 >
        // ".
        return toTreesInternal(trees1, " > ");
    }

    public string toTrees2()
    {
        // Titles run together with no separator.
        return toTreesInternal(trees2, "");
    }

    private void initTrees()
    {
        // Called at the start of go, goBack and goTop to drop the path strings before the stack
        // changes.
        trees1 = null;
        trees2 = null;
    }

    /// <summary>
    /// The cached string is never stored back, since only the parameter is assigned, so the path is
    /// rebuilt on every call. The path runs from the first menu to the current one, and saved main
    /// menus are left out.
    /// </summary>
    private string toTreesInternal(string trees, string del)
    {
        if (trees == null)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // A stack enumerates top first: a reversed copy walks it bottom first.
            using (IEnumerator<AppMenu> enumerator = new Stack<AppMenu>(history).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    AppMenu current = enumerator.Current;
                    if (current.getMenuType() != MenuType.MAINMENU_SAVED)
                    {
                        stringBuilder.Append(current.getTitle()).Append(del);
                    }
                }
            }
            trees = stringBuilder.ToString();
        }
        return trees;
    }
}

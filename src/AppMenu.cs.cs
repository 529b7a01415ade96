/*
 * Describes one menu entry in the navigation history: its type, a lookup key, a display title, and
 * the page and item index that AppMenuHistory.go saves on it before the user moves to another
 * menu.
 */
using System;
using UnityEngine;

public class AppMenu
{
	private string key;

	private string title;

	private MenuType menuType;

	private MenuItem menuItem;

	private int page;

	private int menuIdx;

	public AppMenu(Goal goal)
	{
		menuType = MenuType.PARTLIST;
		// A goal entry is always a part list keyed by its book index as text.
		key = goal.bookidx.ToString();
		title = goal.bookname;
	}

	public AppMenu(MenuType menuType, MenuItem menuItem)
	{
		if (menuType == null)
		{
			throw new ArgumentException("menuType is null.");
		}
		this.menuType = menuType;
		this.menuItem = menuItem;
		// Without a menu item the key is null, so hasMenuKey always returns false, and the title
		// falls back to the type's label.
		key = ((menuItem != null) ? menuItem.getMenuKeyString() : null);
		title = ((menuItem != null) ? menuItem.getTitle() : menuType.getLabel());
		page = 0;
	}

	/// <summary>
	/// A null item yields a null type, so the main constructor throws ArgumentException.
	/// </summary>
	public AppMenu(MenuItem menuItem)
		: this((menuItem != null) ? menuItem.getMenuType() : null, menuItem)
	{
	}

	public AppMenu(MenuType menuType)
		: this(menuType, null)
	{
	}

	public string getKey()
	{
		return key;
	}

	public void setKey(string key)
	{
		this.key = key;
	}

	public string getTitle()
	{
		return title;
	}

	public MenuType getMenuType()
	{
		return menuType;
	}

	public MenuItem getMenuItem()
	{
		return menuItem;
	}

	public bool hasMenuKey(string key)
	{
		if (this.key != null)
		{
			return this.key.Equals(key);
		}
		return false;
	}

	public void setPage(int page)
	{
		this.page = page;
	}

	public int getPage()
	{
		return page;
	}

	public void setMenuidx(int menuIdx)
	{
		this.menuIdx = menuIdx;
	}

	public int getMenuIdx()
	{
		return menuIdx;
	}

	public override string ToString()
	{
		return "AppMenu [key=" + key + ", title=" + title + ", menuType=" + menuType?.ToString() + ", page=" + page + ", menuIdx=" + menuIdx + "]";
	}
}

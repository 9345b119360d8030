/*
 * Central table of path strings, each a folder and an asset name without extension, grouped by
 * screen or feature; the class has no state and only an empty constructor. Several groups build
 * names by concatenating a folder constant, which C# evaluates at compile time, so renaming a
 * folder constant changes every name derived from it.
 */
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.Exceptions;

public class ResourcesHelper
{
	/// <summary>
	/// The two downloadexperiences entries differ only in the _nologo suffix; the last two name the
	/// no and yes buttons.
	/// </summary>
	public const string INITIALIZATION_DOWNLOAD_EXPERIENCES						= "Initialization/downloadexperiences";
	public const string INITIALIZATION_DOWNLOAD_EXPERIENCES_NOLOGO				= "Initialization/downloadexperiences_nologo";
	public const string INITIALIZATION_LOAD_CONTENTS							= "Initialization/loadcontents";
	public const string INITIALIZATION_FENTAREN								= "Initialization/fentaren";
	public const string INITIALIZATION_BUTTON_NO								= "Initialization/download_button_no";
	public const string INITIALIZATION_BUTTON_YES								= "Initialization/download_button_yes";

	/// <summary>
	/// The base instructions image plus colorize and background variants share the Instructions
	/// folder.
	/// </summary>
	public const string INSTRUCTIONS_IMAGE_PATH									= "Instructions/instructions";
	public const string INSTRUCTIONS_IMAGE_PATH_COLORIZE						= "Instructions/instructions_colorize";
	public const string INSTRUCTIONS_IMAGE_PATH_BACKGROUND						= "Instructions/instructions_background";

	/// <summary>
	/// The six kind-specific entries share the ButtonNext folder; BUTTONNEXT_DEFAULT names the
	/// generic next asset.
	/// </summary>
	public const string BUTTONNEXT_3D											= "ButtonNext/3d";
	public const string BUTTONNEXT_GALLERY										= "ButtonNext/gallery";
	public const string BUTTONNEXT_IMAGE										= "ButtonNext/image";
	public const string BUTTONNEXT_VIDEO										= "ButtonNext/video";
	public const string BUTTONNEXT_WEB											= "ButtonNext/web";
	public const string BUTTONNEXT_YOUTUBE										= "ButtonNext/youtube";
	public const string BUTTONNEXT_DEFAULT										= "ButtonNext/next";

	public const string INFO_BUTTON_TEXTURE											= "ButtonInfo/info_button_texture";
	public const string INFO_LABEL_TEXTURE											= "ButtonInfo/info_label_texture";

	/// <summary>
	/// Menu entries split into open-state assets, with plain and black backgrounds, and single
	/// button and box backgrounds.
	/// </summary>
	public const string MENU_OPEN_BUTTONS										= "Menu/open_buttons";
	public const string MENU_OPEN_BACKGROUND									= "Menu/open_background";
	public const string MENU_OPEN_BACKGROUND_BLACK								= "Menu/open_background_black";
	public const string MENU_BUTTON												= "Menu/button";
	public const string MENU_BUTTON_BACKGROUND									= "Menu/button_background";
	public const string MENU_BOX_BACKGROUND										= "Menu/box_background";

	/// <summary>
	/// Three vertical area pieces, top, middle and bottom, plus one item entry.
	/// </summary>
	public const string SKINCHOOSER_AREA_TOP									= "SkinChooser/area_top";
	public const string SKINCHOOSER_AREA_MIDDLE									= "SkinChooser/area_middle";
	public const string SKINCHOOSER_AREA_BOTTOM									= "SkinChooser/area_bottom";
	public const string SKINCHOOSER_ITEM										= "SkinChooser/item";

	/// <summary>
	/// Prefab entries cover user-defined content, images, local video and galleries.
	/// </summary>
	public const string PREFABS_USERDEFINED										= "Prefabs/user_defined";
	public const string PREFABS_CONTENTIMAGE									= "Prefabs/content_image";
	public const string PREFABS_LOCALVIDEO										= "Prefabs/local_video";
	public const string PREFABS_GALLERY											= "Prefabs/gallery";

	/// <summary>
	/// One skin per device family, both in the Skins folder.
	/// </summary>
	public const string SKINS_IPAD												= "Skins/skin_ipad";
	public const string SKINS_IPHONE											= "Skins/skin_iphone";

	/// <summary>
	/// The trailing slash is part of the constant, so derived names must not add their own.
	/// </summary>
	public const string MAIN_MENU_BUTTONS_FOLDER								= "MainMenu/";

	/// <summary>
	/// Numeric prefixes in the names do not follow declaration order: exit carries 1 but is
	/// declared last.
	/// </summary>
	public const string BUTTON_SYNC												= MAIN_MENU_BUTTONS_FOLDER + "2-Button-Sync";
	public const string BUTTON_NATIVE											= MAIN_MENU_BUTTONS_FOLDER + "3-Button-Native";
	public const string BUTTON_INSTRUCTIONS										= MAIN_MENU_BUTTONS_FOLDER + "4-Button-Instructions";
	public const string BUTTON_EXIT												= MAIN_MENU_BUTTONS_FOLDER + "1-Button-Exit";

	public const string CONTENT_MENU_BUTTONS_FOLDER								= "ContentMenu/";

	/// <summary>
	/// Content menu buttons reuse the numbering scheme, and all six next buttons share the 5
	/// prefix, differing only in their kind suffix.
	/// </summary>
	public const string BUTTON_DESCRIPTION										= CONTENT_MENU_BUTTONS_FOLDER + "1-Button-Description";
	public const string BUTTON_RESET											= CONTENT_MENU_BUTTONS_FOLDER + "2-Button-Reset";
	public const string BUTTON_SKINCHOOSER										= CONTENT_MENU_BUTTONS_FOLDER + "3-Button-SkinChooser";
	public const string BUTTON_CONTENTCHOOSER									= CONTENT_MENU_BUTTONS_FOLDER + "4-Button-ContentChooser";

	public const string BUTTON_NEXT_3D											= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-3D";
	public const string BUTTON_NEXT_GALLERY										= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-Gallery";
	public const string BUTTON_NEXT_IMAGE										= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-Image";
	public const string BUTTON_NEXT_VIDEO										= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-Video";
	public const string BUTTON_NEXT_WEB											= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-Web";
	public const string BUTTON_NEXT_YOUTUBE										= CONTENT_MENU_BUTTONS_FOLDER + "5-Button-Next-Youtube";

	/// <summary>
	/// A second, lowercase naming family in the same folder; unlike the numbered next buttons it
	/// includes a default entry.
	/// </summary>
	public const string BUTTON_NEXT_TEXTURE_3D									= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-3d";
	public const string BUTTON_NEXT_TEXTURE_GALLERY								= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-gallery";
	public const string BUTTON_NEXT_TEXTURE_IMAGE								= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-image";
	public const string BUTTON_NEXT_TEXTURE_VIDEO								= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-video";
	public const string BUTTON_NEXT_TEXTURE_WEB									= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-web";
	public const string BUTTON_NEXT_TEXTURE_YOUTUBE								= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-youtube";
	public const string BUTTON_NEXT_TEXTURE_DEFAULT								= CONTENT_MENU_BUTTONS_FOLDER + "contentmenu-button-next-default";

	/// <summary>
	/// Constants are reached through the class name, so creating an instance gives access to
	/// nothing.
	/// </summary>
	public ResourcesHelper ()
	{
	}
}

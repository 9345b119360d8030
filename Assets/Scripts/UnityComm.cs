/*
 * Shows a debug-only immediate-mode setup screen for picking a project and typing experience,
 * group and set ids. Awake seeds the project list. Each OnGUI pass sizes the buttons from the
 * screen, then draws one of three screens chosen by setupState, which only the project-list
 * buttons change. The typed ids stay as strings on this component and are not written into any
 * project's SetupModel here.
 */
using System.Collections.Generic;

using UnityEngine;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

public class UnityComm : MonoBehaviour
{
    /// <summary>
    /// Awake appends one project; the project list draws one row per entry, in list order.
    /// </summary>
    public List<LansatoProject> lansatoProjects = new List<LansatoProject>();

    private enum SetupState
    {
        ChooseProject,
        EditProject,
        SetExperiences
    }

    /// <summary>
    /// This fraction of the screen width in portrait, or of the height otherwise, becomes the
    /// button size; for example, a 1080-wide portrait screen gives 108 px.
    /// </summary>
    private const float BUTTON_SIZE = 0.1f;

    /// <summary>
    /// It starts at ChooseProject, the enum's zero value, so the project list is shown first; no
    /// other screen sets it back.
    /// </summary>
    private SetupState setupState;

    /// <summary>
    /// Each scroll view keeps its own offset across OnGUI passes; sharing one offset would make the
    /// views scroll together.
    /// </summary>
    private Vector2 chooseProjectsVector = Vector2.zero;

    private Vector2 setExperiencesVector = Vector2.zero;

    private Vector2 editProjectVector = Vector2.zero;

    private Vector2 experiencesVector = Vector2.zero;

    private Vector2 groupsVector = Vector2.zero;

    private Vector2 experiencesSetsVector = Vector2.zero;

    private Vector2 groupsSetsVector = Vector2.zero;

    /// <summary>
    /// Entries start as the text "id" and are never parsed to numbers here.
    /// </summary>
    private List<string> experiences = new List<string>();

    private List<string> groups = new List<string>();

    private List<string> experiencesSets = new List<string>();

    private List<string> groupsSets = new List<string>();

    /// <summary>
    /// Recomputed at the start of each debug OnGUI pass, so it follows orientation changes.
    /// </summary>
    private float buttonsSize;

    private LansatoProject selectedProject;

    /// <summary>
    /// Whether the experience-id row is drawn; hiding the row keeps the entered ids.
    /// </summary>
    private bool setExperiences;

    #region MonoBehaviour API

    private void Awake()
    {
        LansatoProject integrationTesting = new LansatoProject(
            "Integration Testing",
            "YOUR_APP_IDENTIFIER",
            "YOUR_API_KEY"
        );
        lansatoProjects.Add(integrationTesting);
    }

    /// <summary>
    /// Unity may call OnGUI several times per frame for layout and events, so all state lives in
    /// fields rather than locals.
    /// </summary>
    private void OnGUI()
    {
        // Outside debug builds nothing is drawn and setupState never changes.
        if (DebugHelper.IsDebugBuild())
        {
            if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
            {
                buttonsSize = Screen.width * BUTTON_SIZE;
            }
            else
            {
                buttonsSize = Screen.height * BUTTON_SIZE;
            }

            // Leaves a 5% margin on each side; on a 1080x1920 screen the area is 972x1728 at (54,
            // 96).
            GUILayout.BeginArea(new Rect(Screen.width * 0.05f, Screen.height * 0.05f, Screen.width * 0.9f, Screen.height * 0.9f));
            switch (setupState)
            {
                case SetupState.ChooseProject:
                    ChooseProject();
                    break;

                case SetupState.EditProject:
                    EditProject();
                    break;

                case SetupState.SetExperiences:
                    SetExperiences();
                    break;
            }
            GUILayout.EndArea();
        }
    }

    #endregion MonoBehaviour API

    /// <summary>
    /// Both buttons record the project before switching screens: the name button leads to the id
    /// screen and Edit leads to the edit screen.
    /// </summary>
    private void ChooseProject()
    {
        GUILayout.Label("Lansato Projects");
        chooseProjectsVector = GUILayout.BeginScrollView(chooseProjectsVector);
        for (int i = 0; i < lansatoProjects.Count; i++)
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button(lansatoProjects[i].name, GUILayout.MinHeight(buttonsSize)))
            {
                selectedProject = lansatoProjects[i];
                setupState = SetupState.SetExperiences;
            }
            // A maximum width equal to the minimum height keeps Edit roughly square, while the
            // name button fills the rest of the row.
            if (GUILayout.Button("Edit", GUILayout.MinHeight(buttonsSize), GUILayout.MaxWidth(buttonsSize)))
            {
                selectedProject = lansatoProjects[i];
                setupState = SetupState.EditProject;
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Opens and closes an empty scroll view; nothing on this screen changes setupState.
    /// </summary>
    private void EditProject()
    {
        editProjectVector = GUILayout.BeginScrollView(editProjectVector);

        GUILayout.EndScrollView();
    }

    /// <summary>
    /// Draws four blocks of the same shape, each with a label, minus and plus buttons, and a short
    /// scroll view of text fields; only the first block sits behind the toggle.
    /// </summary>
    private void SetExperiences()
    {
        setExperiencesVector = GUILayout.BeginScrollView(setExperiencesVector);

        setExperiences = GUILayout.Toggle(setExperiences, string.Empty, GUILayout.MinHeight(buttonsSize), GUILayout.MinWidth(buttonsSize));
        if (setExperiences)
        {
            GUILayout.Label("Experience Ids: ");
            GUILayout.BeginHorizontal();
            // Button is called before the count check, so it is still drawn when the list is
            // empty; pressing it then does nothing.
            if (GUILayout.Button("-", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)) && experiences.Count > 0)
            {
                experiences.RemoveAt(experiences.Count - 1);
            }
            if (GUILayout.Button("+", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)))
            {
                // Each press appends another "id" entry; there is no upper limit.
                experiences.Add("id");
            }

            // The view is half a button taller than the fields inside it.
            experiencesVector = GUILayout.BeginScrollView(experiencesVector, GUILayout.Height(buttonsSize * 1.5f));
            GUILayout.BeginHorizontal();
            for (int i = 0; i < experiences.Count; i++)
            {
                // Writing the returned text back into the list is what keeps the typing; an index
                // loop allows this where foreach would not.
                experiences[i] = GUILayout.TextField(experiences[i], GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize));
            }
            GUILayout.EndHorizontal();
            GUILayout.EndScrollView();
            GUILayout.EndHorizontal();
        }

        // Unlike the experience row, this row and the ones below it are always drawn.
        GUILayout.Label("Experience Groups Ids: ");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)) && groups.Count > 0)
        {
            groups.RemoveAt(groups.Count - 1);
        }
        if (GUILayout.Button("+", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)))
        {
            groups.Add("id");
        }
        groupsVector = GUILayout.BeginScrollView(groupsVector, GUILayout.Height(buttonsSize * 1.5f));
        GUILayout.BeginHorizontal();
        for (int i = 0; i < groups.Count; i++)
        {
            groups[i] = GUILayout.TextField(groups[i], GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize));
        }
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.EndHorizontal();

        GUILayout.Label("Experiences Sets Ids: ");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)) && experiencesSets.Count > 0)
        {
            experiencesSets.RemoveAt(experiencesSets.Count - 1);
        }
        if (GUILayout.Button("+", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)))
        {
            experiencesSets.Add("id");
        }
        experiencesSetsVector = GUILayout.BeginScrollView(experiencesSetsVector, GUILayout.Height(buttonsSize * 1.5f));
        GUILayout.BeginHorizontal();
        for (int i = 0; i < experiencesSets.Count; i++)
        {
            experiencesSets[i] = GUILayout.TextField(experiencesSets[i], GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize));
        }
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.EndHorizontal();

        GUILayout.Label("Experiences Groups Sets Ids: ");
        GUILayout.BeginHorizontal();
        if (GUILayout.Button("-", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)) && groupsSets.Count > 0)
        {
            groupsSets.RemoveAt(groupsSets.Count - 1);
        }
        if (GUILayout.Button("+", GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize)))
        {
            groupsSets.Add("id");
        }
        groupsSetsVector = GUILayout.BeginScrollView(groupsSetsVector, GUILayout.Height(buttonsSize * 1.5f));
        GUILayout.BeginHorizontal();
        for (int i = 0; i < groupsSets.Count; i++)
        {
            groupsSets[i] = GUILayout.TextField(groupsSets[i], GUILayout.Height(buttonsSize), GUILayout.Width(buttonsSize));
        }
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();
        GUILayout.EndHorizontal();

        // Closes the outer scroll view; every Begin call must be paired with its End call, or
        // Unity reports GUI layout errors.
        GUILayout.EndScrollView();
    }
}

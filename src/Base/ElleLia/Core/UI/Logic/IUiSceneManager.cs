/*
 * Contract for fetching a panel controller by name and type.
 */
namespace ElleLia.Core.UI.Logic
{
    public interface IUiSceneManager
    {
        T GetPanel<T>(string p_name) where T : PanelController;
    }
}

// The DragonTavern.SaveData namespace that UIManager, ImagePoolHolder and six other files import.
// Nothing in it is used yet; a namespace only exists once it holds a type, hence the marker below.
namespace DragonTavern.SaveData
{
    internal static class SaveDataNamespace
    {
    }
}

/*
 * BeanBuilder creates a LocalBean and reports the file name it uses.
 */
namespace LocalModels
{
    public interface BeanBuilder
    {
        LocalBean createBean();
        string GetFilename();
    }
}

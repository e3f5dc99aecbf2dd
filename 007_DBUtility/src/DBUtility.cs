// The namespace _welriLio_Base.DBUtility: thirteen table admin pages import it and call nothing
// in it, so it is declared here and holds no types.
namespace _welriLio_Base.DBUtility
{
}

/*
 * List response whose Dane is an untyped object, so readers must cast it themselves.
 */
namespace com.qualelix.Api.DTO
{
    public class KontenerListDto: BazaKonteneraListDto
    {
        public object Dane { get; set; }
    }
}

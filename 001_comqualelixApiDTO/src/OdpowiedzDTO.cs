using System.ComponentModel.DataAnnotations;

namespace com.qualelix.Api.DTO
{
}

using AutoMapper;
using System.Collections.Generic;
using System.Collections;

namespace SOLRITRA.Client.Service
{
    public static class AutoMapperHelper
    {
        /// <summary>
        /// Builds a new mapper configuration on every call, mapping the runtime type of obj to T. A
        /// null source returns default(T) without building anything.
        /// </summary>
        public static T MapTo<T>(this object obj)
        {
            if (obj == null) return default(T);
            MapperConfiguration configuration = new MapperConfiguration(ctx => ctx.CreateMap(obj.GetType(), typeof(T)));
            var mapper = configuration.CreateMapper();
            return mapper.Map<T>(obj);
        }
    
        /// <summary>
        /// The map is registered from the list's own type to T, not from its element type. A null
        /// list returns null rather than an empty list.
        /// </summary>
        public static List<T> MapToList<T>(this IList obj)
        {
            if (obj == null) return null;
            MapperConfiguration configuration = new MapperConfiguration(ctx => ctx.CreateMap(obj.GetType(), typeof(T)));
            var mapper = configuration.CreateMapper();
            return mapper.Map<List<T>>(obj);
        }
    }
}

/* Stand-in for the parts of Windows' COM runtime that this machine lacks, built as libole32.so,
   which Mono loads for "ole32.dll": CoCreateInstance for the one class registered here, and a
   native connection point with the functions that fire its events into every advised sink. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint32_t ULONG;
typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;

/* Any COM object: a pointer to its vtable, whose first three slots are IUnknown's. */
typedef struct Unknown { void **vtbl; } Unknown;
typedef HRESULT (*QueryInterfaceFn)(Unknown *self, const GUID *iid, void **out);
typedef ULONG (*RefCountFn)(Unknown *self);

#define S_OK 0
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define CONNECT_E_NOCONNECTION ((HRESULT)0x80040200)
#define CONNECT_E_ADVISELIMIT ((HRESULT)0x80040201)
#define CONNECT_E_CANNOTCONNECT ((HRESULT)0x80040202)
#define MAX_CONNECTIONS 64

static const GUID IID_IUnknown = { 0x00000000, 0x0000, 0x0000, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IConnectionPoint = { 0xB196B286, 0xBAB4, 0x101A, { 0xB6, 0x9C, 0x00, 0xAA, 0x00, 0x34, 0x1D, 0x07 } };

static HRESULT QueryInterface(Unknown *object, const GUID *iid, void **out) { return ((QueryInterfaceFn)object->vtbl[0])(object, iid, out); }
static ULONG AddRef(Unknown *object) { return ((RefCountFn)object->vtbl[1])(object); }
static ULONG Release(Unknown *object) { return ((RefCountFn)object->vtbl[2])(object); }

static GUID registered_clsid;
static Unknown *registered_object;

/* Registers the object that CoCreateInstance hands out for clsid, replacing the one before. */
void StubRegisterClass(const GUID *clsid, Unknown *object)
{
    if (registered_object != NULL)
        Release(registered_object);
    registered_clsid = *clsid;
    registered_object = object;
}

HRESULT CoCreateInstance(const GUID *clsid, Unknown *outer, uint32_t context, const GUID *iid, void **out)
{
    *out = NULL;
    if (registered_object == NULL || memcmp(clsid, &registered_clsid, sizeof(GUID)) != 0)
        return REGDB_E_CLASSNOTREG;
    return QueryInterface(registered_object, iid, out);
}

typedef struct { uint32_t cookie; Unknown *sink; } Connection;

typedef struct {
    void **vtbl;
    ULONG refs;
    GUID iid;
    Unknown *container;
    uint32_t last_cookie;
    int count;
    Connection connections[MAX_CONNECTIONS];
} ConnectionPoint;

static HRESULT CpQueryInterface(ConnectionPoint *self, const GUID *iid, void **out)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) != 0 && memcmp(iid, &IID_IConnectionPoint, sizeof(GUID)) != 0) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    self->refs++;
    *out = self;
    return S_OK;
}

static ULONG CpAddRef(ConnectionPoint *self) { return ++self->refs; }

static ULONG CpRelease(ConnectionPoint *self)
{
    ULONG refs = --self->refs;
    if (refs == 0) {
        for (int i = 0; i < self->count; i++)
            Release(self->connections[i].sink);
        Release(self->container);
        free(self);
    }
    return refs;
}

static HRESULT CpGetConnectionInterface(ConnectionPoint *self, GUID *iid)
{
    *iid = self->iid;
    return S_OK;
}

static HRESULT CpGetConnectionPointContainer(ConnectionPoint *self, Unknown **container)
{
    AddRef(self->container);
    *container = self->container;
    return S_OK;
}

/* Keeps the sink's event interface under a new cookie. */
static HRESULT CpAdvise(ConnectionPoint *self, Unknown *sink, uint32_t *cookie)
{
    Unknown *events;
    *cookie = 0;
    if (self->count == MAX_CONNECTIONS)
        return CONNECT_E_ADVISELIMIT;
    if (QueryInterface(sink, &self->iid, (void **)&events) != S_OK)
        return CONNECT_E_CANNOTCONNECT;
    *cookie = ++self->last_cookie;
    self->connections[self->count].cookie = *cookie;
    self->connections[self->count].sink = events;
    self->count++;
    return S_OK;
}

static HRESULT CpUnadvise(ConnectionPoint *self, uint32_t cookie)
{
    for (int i = 0; i < self->count; i++) {
        if (self->connections[i].cookie == cookie) {
            Release(self->connections[i].sink);
            self->count--;
            memmove(&self->connections[i], &self->connections[i + 1], (self->count - i) * sizeof(Connection));
            return S_OK;
        }
    }
    return CONNECT_E_NOCONNECTION;
}

static HRESULT CpEnumConnections(ConnectionPoint *self, void **connections)
{
    *connections = NULL;
    return E_NOTIMPL;
}

static void *connection_point_vtbl[] = {
    CpQueryInterface, CpAddRef, CpRelease, CpGetConnectionInterface,
    CpGetConnectionPointContainer, CpAdvise, CpUnadvise, CpEnumConnections
};

/* A connection point for the event interface iid of container, which it keeps a reference to;
   the caller holds the one reference that it returns with. */
Unknown *StubNewConnectionPoint(const GUID *iid, Unknown *container)
{
    ConnectionPoint *point = calloc(1, sizeof(ConnectionPoint));
    point->vtbl = connection_point_vtbl;
    point->refs = 1;
    point->iid = *iid;
    point->container = container;
    return (Unknown *)point;
}

/* The events are dispinterface members, reached through the vtable after IDispatch's seven slots:
   Properties() in slot 7, ShowHelp(int) in slot 8. */
void StubFireProperties(ConnectionPoint *point)
{
    for (int i = 0; i < point->count; i++) {
        Unknown *sink = point->connections[i].sink;
        ((HRESULT (*)(Unknown *))sink->vtbl[7])(sink);
    }
}

void StubFireShowHelp(ConnectionPoint *point, int32_t help_id)
{
    for (int i = 0; i < point->count; i++) {
        Unknown *sink = point->connections[i].sink;
        ((HRESULT (*)(Unknown *, int32_t))sink->vtbl[8])(sink, help_id);
    }
}
